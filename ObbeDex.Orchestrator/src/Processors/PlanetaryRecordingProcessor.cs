/*
 * Records camera live-view frames to numbered JPEG files in a temp folder, one folder per loop,
 * then asks for an AVI of each folder through the message bus. Execute first samples the live-view
 * frame rate for five seconds. It then starts a background writer that drains a shared queue to
 * disk, while the calling thread grabs frames and enqueues them. After each loop it waits until no
 * queued or in-progress item belongs to that loop, sends the encoder request, and pauses before
 * the next loop if asked. Clearing Running stops the writer.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Drawing.Imaging;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Threading;
using ObbeDex.Basics.Diagnostics;
using ObbeDex.Basics.MessageBus;
using ObbeDex.Common.Configurations;
using ObbeDex.Common.Exceptions;
using ObbeDex.Common.Extensions;
using ObbeDex.Common.Helpers;
using ObbeDex.Common.Localization;
using ObbeDex.Common.MessageBusArgs;
using ObbeDex.Common.Video;

namespace ObbeDex.Orchestrator.Processors
{
	public class PlanetaryRecordingProcessor: IDisposable
	{
		/// <summary>
		/// Shared by the capture thread, which enqueues, and the writer thread, which dequeues;
		/// every Enqueue and Dequeue locks on the queue itself.
		/// </summary>
		private readonly Queue<QueueItem> _captureQueueItems = new Queue<QueueItem>();

		/// <summary>
		/// Loop number of the item the writer is saving, or 0 when idle; volatile so the capture
		/// thread's drain wait sees changes made by the writer.
		/// </summary>
		private volatile int _writingLoop;

		private bool Running { get; set; }
		private Maestro Maestro { get; set; }

		/// <summary>
		/// Each access creates a new processor, so every recording gets its own queue and flags.
		/// </summary>
		public static PlanetaryRecordingProcessor Instance => new PlanetaryRecordingProcessor();

		private PlanetaryPerformRecordingArgs PlanetaryPerformRecordingArgs { get; set; }

		/// <summary>
		/// Discards pending frames; it does not touch Running or the writer thread.
		/// </summary>
		public void Dispose()
		{
			_captureQueueItems.Clear();
		}

		private struct QueueItem
		{
			public int Loop { get; set; }
			public string FileNameAvi { get; set; }
			public byte[] Bytes { get; set; }
			public bool IsZoom10X { get; set; }
		}

		/// <summary>
		/// Zero-pads to six digits, so 42 becomes "000042" and files sort in capture order.
		/// </summary>
		private string FormatFrameCountForFileName(int frameCount)
		{
			return frameCount.ToString(CultureInfo.InvariantCulture).PadLeft(6, '0');
		}

		public void Execute(Maestro maestro, PlanetaryPerformRecordingArgs planetaryRecordingArgs)
		{
			// Checked before any state is set or thread started, so a missing encoder fails the
			// request with nothing left running.
			var encoder = VideoHelper.GetEncoder();
			if(encoder == null)
			{
				throw new Exception(BackyardContext.ApplicationName + " is unable to create AVI movies, encoder not found!");
			}

			Maestro = maestro;
			PlanetaryPerformRecordingArgs = planetaryRecordingArgs;

			Running = true;
			// Must follow the assignments above, because sampling reads Maestro and the args for
			// preview callbacks.
			var fps = CalculateFramesPerSecond();

			var frameListUpdateCounter = DateTime.Now.AddMilliseconds(50);
			var displayCounter = DateTime.Now.AddMilliseconds(100);

			ThreadPool.QueueUserWorkItem(state =>
			{
				while(Running)
				{
					try
					{
						// Count is read without the lock only as a quick test; the Dequeue that
						// follows is locked.
						if(_captureQueueItems.Count > 0)
						{
							QueueItem item;
							lock(_captureQueueItems)
							{
								item = _captureQueueItems.Dequeue();
								// Set in the same lock as the Dequeue, so the drain check never
								// sees an item that is neither queued nor marked as being written.
								_writingLoop = item.Loop;
							}

							if(item.IsZoom10X)
							{
								using (var input = new MemoryStream(item.Bytes))
								{
									using (var inputImage = new Bitmap(input))
									{
										// Crops to half the width and height, then resizes back to
										// full size, a 2x zoom: 1024x680 is cropped to 512x340 and
										// scaled to 1024x680.
										using (var zoomed = inputImage.Crop(new Size(inputImage.Width / 2, inputImage.Height / 2)).Resize(inputImage.Width, inputImage.Height))
										{
											File.WriteAllBytes(item.FileNameAvi, (byte[]) new ImageConverter().ConvertTo(zoomed, typeof (byte[])));
										}
									}
								}
							}
							else
							{
								File.WriteAllBytes(item.FileNameAvi, item.Bytes);
							}
						}
					}
					catch (Exception e)
					{
						Logger.LogError(e);
					}

					// Reset after every pass, so a finished item no longer holds up the drain wait
					// for its loop.
					_writingLoop = 0;

					// Keeps the loop from spinning at full speed while the queue is empty.
					Thread.Sleep(1);
				}

			});

			// Loops are numbered from 1; 0 is kept for the writer's idle state and for single-loop
			// file names.
			for(var loop = 1;loop <= planetaryRecordingArgs.Loops;loop++)
			{
				MessageBus<ProgressChangedArgs>.Instance.SendMessage(this, new ProgressChangedArgs 
				{
					Text = planetaryRecordingArgs.Loops <= 1 ? SystemText.Progress_Busy : string.Format("{0} {1}", SystemText.Progress_Loop, loop)
				});

				// A blank target name falls back to "Planetary".
				var targetName = planetaryRecordingArgs.TargetName.Trim().Length > 0 ? FileHelper.RemoveSpecialCharacters(planetaryRecordingArgs.TargetName.Trim()) : "Planetary";
				var fileName = FileHelper.FileNamePLANETARY(targetName, planetaryRecordingArgs.Width, planetaryRecordingArgs.Height, planetaryRecordingArgs.Shutter,
					planetaryRecordingArgs.Av, planetaryRecordingArgs.Iso, DateTime.Now, planetaryRecordingArgs.Loops > 1 ? loop : 0);

				// One temp sub-folder per loop, named after the loop's file name; this folder is
				// handed to the encoder.
				var folder = Path.Combine(ObbeDex.Basics.Configurations.TempDownloadFolder.Value, Path.GetFileNameWithoutExtension(fileName));
				if(Directory.Exists(folder) == false)
				{
					Directory.CreateDirectory(folder);
				}

				var counter = 0;

				// counter rises only after a frame is queued; a null frame continues without
				// counting, so exactly Frames files are written unless aborted.
				while(counter < planetaryRecordingArgs.Frames)
				{
					// Clearing Running also stops the writer before the exception reaches the
					// caller.
					if(maestro.IsCameraConnected() == false) { Running = false; throw new CameraNotFoundException(); }
					if(maestro.Abort) break;

					try
					{
						var bytes = Maestro.CameraProvider.GetLiveviewStream();
						if(bytes == null) continue;
						lock(_captureQueueItems)
						{
							_captureQueueItems.Enqueue(new QueueItem
							{
								Loop = loop,
								FileNameAvi = GetFileName(folder, counter + 1),
								Bytes = bytes,
								IsZoom10X = planetaryRecordingArgs.IsZoom10x
							});
						}

						// The preview is throttled to about three frames a second, while every
						// frame is still queued.
						if(DateTime.Now >= displayCounter)
						{
							PlanetaryPerformRecordingArgs.InvokeDisplayImageCallback(bytes);
							displayCounter = DateTime.Now.AddMilliseconds(333);
						}

						// The running frame count is reported at most every 50 ms.
						if(DateTime.Now >= frameListUpdateCounter)
						{
							MessageBus<ProgressChangedArgs>.Instance.SendMessage(this, new ProgressChangedArgs
							{
								TimeSpan = (counter + 1).ToString("0")
							});
							frameListUpdateCounter = DateTime.Now.AddMilliseconds(50);
						}

						counter++;
					}
					catch(Exception e)
					{
						Logger.LogError(e);
					}
				}

				MessageBus<ProgressChangedArgs>.Instance.SendMessage(this, new ProgressChangedArgs
				{
					Text = SystemText.Progress_MemoryBuffer,
					TimeSpan = counter.ToString("0")
				});

				// Waits for the writer to finish this loop: it must not be saving a loop-n item
				// and none may remain queued. An abort skips the wait.
				while(maestro.Abort == false)
				{
					lock(_captureQueueItems)
					{
						if (_writingLoop != loop && this._captureQueueItems.All(item => item.Loop != loop)) break;
					}

					// Shows how many frames are still buffered; read outside the lock, so it is
					// only a display value.
					MessageBus<ProgressChangedArgs>.Instance.SendMessage(this, new ProgressChangedArgs
					{
						TimeSpan = _captureQueueItems.Count.ToString("0")
					});

					var bytes = Maestro.CameraProvider?.GetLiveviewStream();
					if(bytes != null) PlanetaryPerformRecordingArgs.InvokeDisplayImageCallback(bytes);
					Thread.Sleep(333);
				}

				// fps is truncated to int, so a sampled 14.7 becomes 14.
				MessageBus<PlanetaryAviEncoderProcessorArgs>.Instance.SendMessage(this, new PlanetaryAviEncoderProcessorArgs(folder, (int)fps, true));
				Logger.LogUI(SystemText.Format_PlanetaryFramesCaptured.SafeFormat(counter));

				// Checked after the encoder request, so frames captured before an abort still
				// produce a movie.
				if(maestro.Abort) break;

				// Pauses only between loops, never after the last one.
				if(planetaryRecordingArgs.Pause > 0 && (loop < planetaryRecordingArgs.Loops))
				{
					var pauseCounter = DateTime.Now.AddSeconds(planetaryRecordingArgs.Pause);
					while (DateTime.Now <= pauseCounter)
					{
						if (maestro.Abort) break;

						MessageBus<ProgressChangedArgs>.Instance.SendMessage(this, new ProgressChangedArgs
						{
							Text = SystemText.Progress_Pausing,
							TimeSpan = pauseCounter.Subtract(DateTime.Now).TotalSeconds.ToString("0")
						});

						try
						{
							// Keeps the preview alive during the pause; any live-view error is
							// ignored.
							PlanetaryPerformRecordingArgs.InvokeDisplayImageCallback(Maestro.CameraProvider.GetLiveviewStream());
						}
						catch (Exception)
						{
						}

						Thread.Sleep(333);
					}
				}
			}

			// The writer exits at its next check of this flag, so frames still queued after an
			// abort may stay unwritten.
			Running = false;
		}

		private string GetFileName(string folder, int counter)
		{
			return Path.Combine(folder, FormatFrameCountForFileName(counter) + ".jpg");
		}

		/// <summary>
		/// Measures the live-view rate for five seconds and returns it. If no frame arrives, for
		/// example on an immediate abort, the starting value of 20 is returned.
		/// </summary>
		private float CalculateFramesPerSecond()
		{
			var fps = 20f;
			var counterStart = DateTime.Now;
			var frameListUpdateCounter = counterStart.AddSeconds(1);
			var displayCounter = counterStart.AddMilliseconds(100);
			const int SAMPLING_SECONDS = 5;
			var calculateDuration = counterStart.AddSeconds(SAMPLING_SECONDS);
			var capturedFrameCount = 0;

			MessageBus<ProgressChangedArgs>.Instance.SendMessage(this, new ProgressChangedArgs
			{
				Text = SystemText.Progress_SamplingFPS
			});

			while(DateTime.Now <= calculateDuration && Maestro.Abort == false)
			{
				try
				{
					var dt = DateTime.Now;
					var bytes = Maestro.CameraProvider.GetLiveviewStream();
					// A null frame is not counted; the loop still ends when the five-second window
					// closes.
					if(bytes == null) continue;

					capturedFrameCount++;
					// Elapsed time is taken from before the fetch, so 60 frames with the last one
					// requested at 4.8 s give 12.5 fps; a first frame at zero elapsed time gives
					// 0.
					var seconds = (float)(dt.Subtract(counterStart).TotalSeconds);
					fps = seconds <= 0 ? 0 : capturedFrameCount / seconds;

					if (dt >= displayCounter)
					{
						PlanetaryPerformRecordingArgs.InvokeDisplayImageCallback(bytes);
						displayCounter = DateTime.Now.AddMilliseconds(333);
					}
					// The first rate report comes after one second, then at most every 100 ms.
					if (dt >= frameListUpdateCounter)
					{
						MessageBus<ProgressChangedArgs>.Instance.SendMessage(this, new ProgressChangedArgs
						{
							TimeSpan = fps.ToString("0.0")
						});
						frameListUpdateCounter = DateTime.Now.AddMilliseconds(100);
					}
				}
				catch (Exception)
				{
				}
			}

			Logger.LogUI(SystemText.Format_PlanetaryFPS.SafeFormat(fps.ToString("0.0")));
			return fps;
		}
	}
}
