/*
 * Stand-in for BytescoutImageToVideoLib.ImageToVideoClass, the coclass of the Bytescout ImageToVideo
 * COM component: collects slides and, on RunAndWait, writes them as an AVI video by handing them on
 * to Debian's ffmpeg (found on PATH), which decodes the frames as ffprobe finds them by their content.
 * Written from ObbeDex.AviEncoderProviders' AviEncoderByteScout.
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
        /// least one), numbered into a work folder that ffmpeg reads as an image sequence with the
        /// decoder the first slide's content asks for (a PNG under a .jpg name is read as PNG).
        /// </summary>
        public void RunAndWait()
        {
            if (_slides.Count == 0)
            {
                throw new InvalidOperationException("No slides were added.");
            }
            var workFolder = Directory.CreateDirectory(Path.Combine(Path.GetTempPath(), "ImageToVideo-" + Guid.NewGuid().ToString("N")));
            try
            {
                var extension = Path.GetExtension(_slides[0].FileName);
                var frame = 0;
                foreach (var slide in _slides)
                {
                    var frames = Math.Max(1, (int) Math.Round(slide.Duration * FPS / 1000.0));
                    for (var i = 0; i < frames; i++)
                    {
                        File.Copy(slide.FileName, Path.Combine(workFolder.FullName, (frame++).ToString("D6") + extension));
                    }
                }

                var arguments = string.Format(CultureInfo.InvariantCulture,
                    "-y -loglevel error -framerate {0} -c:v {6} -i \"{1}\" -vf scale={2}:{3} -c:v {4} -q:v 2 \"{5}\"",
                    FPS, Path.Combine(workFolder.FullName, "%06d" + extension), OutputWidth, OutputHeight,
                    string.IsNullOrEmpty(CurrentVideoCodecName) ? "mjpeg" : CurrentVideoCodecName, OutputVideoFileName,
                    Decoder(_slides[0].FileName));
                var startInfo = new ProcessStartInfo("ffmpeg", arguments)
                {
                    UseShellExecute = false,
                    CreateNoWindow = true,
                    RedirectStandardError = true
                };
                using (var process = Process.Start(startInfo))
                {
                    var errors = process.StandardError.ReadToEnd();
                    process.WaitForExit();
                    if (process.ExitCode != 0)
                    {
                        throw new InvalidOperationException("ffmpeg could not write " + OutputVideoFileName + ": " + errors);
                    }
                }
            }
            finally
            {
                workFolder.Delete(true);
            }
        }

        /// <summary>
        /// The codec of the image as ffprobe finds it from the file's content (mjpeg, png, bmp ...).
        /// </summary>
        private static string Decoder(string fileName)
        {
            var startInfo = new ProcessStartInfo("ffprobe", "-v error -show_entries stream=codec_name -of csv=p=0 \"" + fileName + "\"")
            {
                UseShellExecute = false,
                CreateNoWindow = true,
                RedirectStandardOutput = true
            };
            using (var process = Process.Start(startInfo))
            {
                var codec = process.StandardOutput.ReadToEnd().Trim();
                process.WaitForExit();
                return codec;
            }
        }
    }
}
