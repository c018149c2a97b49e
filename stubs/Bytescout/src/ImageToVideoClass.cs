/*
 * Stand-in for BytescoutImageToVideoLib.ImageToVideoClass, the coclass of the Bytescout ImageToVideo
 * COM component: collects slides and, on RunAndWait, writes them as an AVI video by handing them on
 * to Debian's ffmpeg (found on PATH), which reads each frame by its content. Written from 015
 * AviEncoderByteScout.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.Globalization;
using System.IO;

namespace BytescoutImageToVideoLib
{
    public class ImageToVideoClass
    {
        private readonly List<Slide> _slides = new List<Slide>();

        public string RegistrationName { get; set; }

        public string RegistrationKey { get; set; }

        /// <summary>
        /// Empty means the default codec, Motion JPEG here.
        /// </summary>
        public string CurrentVideoCodecName { get; set; }

        public string OutputVideoFileName { get; set; }

        public int OutputWidth { get; set; }

        public int OutputHeight { get; set; }

        public float FPS { get; set; }

        /// <summary>
        /// Adds the image as the next slide and returns it (an ISlide) so its duration can be set.
        /// </summary>
        public object AddImageFromFileName(string fileName)
        {
            if (!File.Exists(fileName))
            {
                throw new FileNotFoundException("Image not found", fileName);
            }
            var slide = new Slide(fileName);
            _slides.Add(slide);
            return slide;
        }

        /// <summary>
        /// Writes the video: each slide becomes as many frames as its duration lasts at FPS (at
        /// least one). The frames go to ffmpeg through its standard input as an image stream, so
        /// ffmpeg reads each by its content (JPEG, PNG, BMP ...), not by its file name.
        /// </summary>
        public void RunAndWait()
        {
            if (_slides.Count == 0)
            {
                throw new InvalidOperationException("No slides were added.");
            }
            var arguments = string.Format(CultureInfo.InvariantCulture,
                "-y -loglevel error -f image2pipe -framerate {0} -i - -vf scale={1}:{2} -c:v {3} -q:v 2 \"{4}\"",
                FPS, OutputWidth, OutputHeight,
                string.IsNullOrEmpty(CurrentVideoCodecName) ? "mjpeg" : CurrentVideoCodecName, OutputVideoFileName);
            var startInfo = new ProcessStartInfo("ffmpeg", arguments)
            {
                UseShellExecute = false,
                CreateNoWindow = true,
                RedirectStandardInput = true,
                RedirectStandardError = true
            };
            using (var process = Process.Start(startInfo))
            {
                var errors = process.StandardError.ReadToEndAsync();
                try
                {
                    foreach (var slide in _slides)
                    {
                        var bytes = File.ReadAllBytes(slide.FileName);
                        var frames = Math.Max(1, (int) Math.Round(slide.Duration * FPS / 1000.0));
                        for (var i = 0; i < frames; i++)
                        {
                            process.StandardInput.BaseStream.Write(bytes, 0, bytes.Length);
                        }
                    }
                    process.StandardInput.Close();
                }
                catch (IOException)
                {
                    // ffmpeg stopped reading; its error is reported below.
                }
                process.WaitForExit();
                if (process.ExitCode != 0)
                {
                    File.Delete(OutputVideoFileName);
                    throw new InvalidOperationException("ffmpeg could not write " + OutputVideoFileName + ": " + errors.Result);
                }
            }
        }
    }
}
