/*
 * Follows a text file on a background task and raises LineAdded for each new line that passes a
 * length and comment filter. Start launches FollowFile through the TaskFactory with the token of
 * the single cancellation source. Stop cancels that source, and the loop sees the request on its
 * next pass. The source is created once, so a Start after Stop finds the token already cancelled.
 */
using System;
using System.IO;
using System.Threading;
using System.Threading.Tasks;

namespace MellaBex.Lib.LogParsing
{
    public class LogWatcher
    {
        private readonly string _filepath;
        private readonly TaskFactory _factory;
        private Task _runningTask;
        private bool _isRunning;
        private readonly CancellationTokenSource _source;

        public event Action<string> LineAdded;

        public LogWatcher(string filePath)
        {
            _filepath = filePath;
            _source = new CancellationTokenSource();
            _factory = new TaskFactory();
        }

        private void FollowFile()
        {
            // Waits two seconds, then creates an empty file if none exists so the open below does
            // not fail.
            Thread.Sleep(2000);

            if (!File.Exists(_filepath))
            {
                File.Create(_filepath).Close();
            }

            // FileShare.ReadWrite lets the writing process keep appending while this reader holds
            // the file open.
            using (var fs = new FileStream(_filepath, FileMode.Open, FileAccess.Read, FileShare.ReadWrite))
            {
                using (var reader = new StreamReader(fs, System.Text.Encoding.UTF8, true, 1024))
                {
                    while (true)
                    {
                        // ReadLine returns null at the end of the file, so the loop polls every 50
                        // ms and picks up lines as they are appended.
                        Thread.Sleep(50);

                        var line = reader.ReadLine();
                        if (_source.Token.IsCancellationRequested)
                        {
                            return;
                        }

                        // Lines of 21 characters or fewer are dropped. A longer line counts as a
                        // comment when its 22nd character, index 21, is '#'.
                        if (!String.IsNullOrEmpty(line) && line.Length > 21)
                        {
                            bool isComment = line[21] == '#';

                            if (!isComment)
                            {
                                // Handlers run on the background task's thread, not on the thread
                                // that called Start.
                                LineAdded?.Invoke(line);
                            }
                        }
                    }
                }
            }
        }

        public void Start()
        {
            _runningTask = _factory.StartNew(FollowFile, _source.Token);
            _isRunning = true;
        }

        public void Stop()
        {
            if (_isRunning)
            {
                _source.Cancel();
            }
            _isRunning = false;
        }
    }
}
