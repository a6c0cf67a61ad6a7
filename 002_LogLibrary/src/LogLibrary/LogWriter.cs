/*
 * Writes log messages to daily text files on a background thread. Write drops a message whose
 * title and text equal the previous message's. Otherwise it enqueues the message under a lock and
 * starts a drain thread if none is active. That thread formats and appends messages one at a time
 * until the queue is empty. The file location is worked out once per day and kept in static fields
 * that every writer shares.
 */
using System;
using System.Collections.Generic;
using System.Threading;
using System.IO;

namespace LogLibrary
{
    public class LogWriter
    {
        private LogInstance logInstance { get; set; }
        private Queue<LogMessage> Queue { get; set; }
        private Thread LogThread { get; set; }

        public LogWriter(LogInstance _logInstance)
        {
            logInstance = _logInstance;
            Queue = new Queue<LogMessage>();
        }

        private LogMessage old_msg { get; set; }
        /// <summary>
        /// Returns true only when both text and title match the last message accepted; level, time
        /// and properties are ignored. Only consecutive repeats are dropped, so "a", "a", "b", "a"
        /// keeps "a", "b", "a".
        /// </summary>
        private bool ComparerMessage(LogMessage msg)
        {
            bool result = true;
            if (old_msg == null || old_msg.sMessage != msg.sMessage || old_msg.sTitle != msg.sTitle)
            {
                old_msg = msg;
                result = false;
            }
            return result;
        }

        /// <summary>
        /// _freeEvent is true while no drain thread owns the queue; Write clears it and
        /// WorkWithQueue sets it back, both under the Queue lock.
        /// </summary>
        private bool _freeEvent = true;
        public void Write(LogMessage message)
        {
            if (!ComparerMessage(message))
            {
                lock (Queue)
                {
                    Queue.Enqueue(message);

                    if (_freeEvent)
                    {
                        _freeEvent = false;
                        ThreadStarter();
                    }
                }
            }
        }

        private void ThreadStarter()
        {
            // The previous drain thread has already given up the queue and is only ending.
            if (LogThread != null) LogThread.Join();
            // After the Join the old thread has stopped, so this condition holds and each burst of
            // messages gets a fresh lowest-priority thread.
            if (LogThread == null || LogThread.ThreadState != System.Threading.ThreadState.Running)
            {
                LogThread = new Thread(WorkWithQueue);
                LogThread.Priority = System.Threading.ThreadPriority.Lowest;
                LogThread.Start();
            }
        }

        /// <summary>
        /// Drains until the queue is empty. Exceptions from WriteFile are swallowed so that one bad
        /// message does not stop the loop. The empty queue is seen and _freeEvent set under the
        /// same lock as Write enqueues, so a message that comes meanwhile starts a new drain.
        /// </summary>
        private void WorkWithQueue()
        {
            while (true)
            {
                LogMessage message = null;
                lock (Queue)
                {
                    if (Queue.Count == 0)
                    {
                        _freeEvent = true;
                        return;
                    }
                    message = Queue.Dequeue();
                }
                try
                {
                    WriteFile(message);
                }
                catch
                {
                }
            }
        }

        #region -------------------------

        /// <summary>
        /// These fields are static, so the cached day and path are shared by all writers, including
        /// the one built by a later ReInit. A changed LogPath takes effect only after the short
        /// date string changes.
        /// </summary>
        private static string sFileName { get; set; }
        private static string sFilePath { get; set; }
        private static string sTempDate { get; set; }

        private void WriteFile(LogMessage message)
        {
            //----------------------------------------------------------
            // Если начался новый день.
            //----------------------------------------------------------
            if (sTempDate != DateTime.Now.ToShortDateString())
            {
                //----------------------------------------------------------
                // Пишем путь в файл по новому.
                //----------------------------------------------------------
                sFilePath = string.Format("{0}\\{1}\\{2}\\", logInstance.GetSettings().LogPath, DateTime.Now.Year, DateTime.Now.Month.ToString("D2"));
                //----------------------------------------------------------
                // Пишем название файла по новому.
                //----------------------------------------------------------
                sFileName = string.Format("{0}_{1}_{2}.log", DateTime.Now.Day.ToString("D2"), DateTime.Now.Month.ToString("D2"), DateTime.Now.Year);
                //----------------------------------------------------------
                // Если нет пути - создаем путь.
                //----------------------------------------------------------
                if (!System.IO.Directory.Exists(sFilePath))
                {
                    // The folder is LogPath\year\two-digit month\ and the file is dd_MM_yyyy.log,
                    // so day 5 of month 3 gives 05_03_ followed by the year. If creation throws,
                    // sTempDate keeps its old value and the next message retries this step.
                    System.IO.Directory.CreateDirectory(sFilePath);
                }
                //----------------------------------------------------------
                // Сохраняем текущую дату на следующий раз, что бы она была всегда актуальна.
                //----------------------------------------------------------
                sTempDate = DateTime.Now.ToShortDateString();
            }

            //----------------------------------------------------------
            // Сформировываем сообщение.
            //----------------------------------------------------------
            string sMessage = string.Format("{0}\r\n\tMESSAGE_LEVEL: {1}", message.Time.ToString(), message.Level.ToString());
            // Title, text, stack trace, source and target each add a tab-indented line only when
            // they are not null or empty.
            if (!string.IsNullOrEmpty(message.sTitle)) sMessage += string.Format("\r\n\tMESSAGE_TYPE: {0}", message.sTitle);
            if (!string.IsNullOrEmpty(message.sMessage)) sMessage += string.Format("\r\n\tMessage: {0}", message.sMessage);
            if (!string.IsNullOrEmpty(message.sStackTrace)) sMessage += string.Format("\r\n\tStackTrace: {0}", message.sStackTrace);
            if (!string.IsNullOrEmpty(message.sSource)) sMessage += string.Format("\r\n\tSource: {0}", message.sSource);
            if (!string.IsNullOrEmpty(message.sTarget)) sMessage += string.Format("\r\n\tTarget: {0}", message.sTarget);
            if (message.Properties.Count > 0)
            {
                sMessage += string.Format("\r\n\tProperties: ");
                foreach (var dics in message.Properties)
                {
                    // Every pair, including the last, is followed by a comma and a space, so id =
                    // 7 and user = null give "id (7), user (), ".
                    sMessage += string.Format("{0} ({1}), ", dics.Key, dics.Value);
                }
            }
            // A dashed line and a blank line separate this entry from the next.
            sMessage += "\r\n\t-----";
            sMessage += "\r\n\r\n";
            // File errors are swallowed here, so a message that cannot be written is dropped;
            // AppendAllText creates the file when it is missing.
            try
            {
                //----------------------------------------------------------
                // Если нет файла - создаем файл.
                //----------------------------------------------------------
                if (!File.Exists(sFilePath + sFileName)) WriteHeader(sFilePath + sFileName);
                //----------------------------------------------------------
                // Пишем сообщение в файл.
                //----------------------------------------------------------
                File.AppendAllText(sFilePath + sFileName, sMessage);
            }
            catch { }
        }

        /// <summary>
        /// Runs only when the day's file does not exist yet, so the OS platform, service pack and
        /// version always come first in each file.
        /// </summary>
        private void WriteHeader(string logFile)
        {
            System.OperatingSystem osInfo = System.Environment.OSVersion;
            System.Text.StringBuilder sb = new System.Text.StringBuilder();
            sb.AppendLine("/* Start log */");
            sb.AppendLine("Platform: " + osInfo.Platform);
            sb.AppendLine("ServicePack: " + osInfo.ServicePack);
            sb.AppendLine("Version: " + osInfo.Version);
            sb.AppendLine("-");
            sb.AppendLine("-");
            sb.AppendLine("-");
            File.AppendAllText(logFile, sb.ToString());
        }

        #endregion
    }
}
