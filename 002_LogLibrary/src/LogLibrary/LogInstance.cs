/*
 * Turns the various Write arguments into LogMessage objects and passes them to a LogWriter, but
 * only while LogSettings has logging switched on. Every overload ends in Write(LogMessage).
 * Strings go through the title, message and stack-trace chain with Information as the default
 * level. Exceptions are unpacked with Error as the default level. Other objects are first
 * flattened to text by reflection. ReInit creates the settings and the writer together, and the
 * writer reads the log path back through GetSettings.
 */
using System;
using System.Collections.Generic;

namespace LogLibrary
{
    //------------------------------------------------------------
    // Основной класс работы с логами.
    //------------------------------------------------------------
    public class LogInstance
    {
        private LogSettings settings { get; set; }
        private LogWriter writer { get; set; }

        public LogInstance()
        {
            ReInit();
        }

        public LogInstance Init()
        {
            return ReInit();
        }

        /// <summary>
        /// Replaces both objects, so any customised settings go back to their defaults; messages
        /// already queued in the old writer are still written by its running thread.
        /// </summary>
        public LogInstance ReInit()
        {
            settings = new LogSettings();
            writer = new LogWriter(this);
            return this;
        }

        public LogSettings GetSettings()
        {
            return settings;
        }

        public void Write(string sMessage)
        {
            Write(string.Empty, sMessage);
        }

        /// <summary>
        /// The object is flattened by LogObjectParser and then logged like a plain string, so it
        /// gets an empty title and Information level; a null argument throws inside Parse.
        /// </summary>
        public void Write(object oStruct)
        {
            Write(LogObjectParser.Parse(oStruct));
        }

        public void Write(string sMessage, Log.LogLevels level)
        {
            Write(string.Empty, sMessage, level);
        }

        public void Write(string sTitle, string sMessage)
        {
            Write(sTitle, sMessage, Log.LogLevels.Information);
        }

        public void Write(string sTitle, string sMessage, Log.LogLevels level)
        {
            Write(sTitle, sMessage, string.Empty, level);
        }

        public void Write(string sTitle, string sMessage, string sStackTrace, Log.LogLevels level)
        {
            Write(sTitle, sMessage, sStackTrace, new System.Collections.Generic.List<KeyValuePair<string, object>>(), level);
        }

        public void Write(string sTitle, string sMessage, string sStackTrace, List<KeyValuePair<string, object>> Properties, Log.LogLevels level)
        {
            LogMessage NewMessage = new LogMessage();
            NewMessage.Level = level;
            NewMessage.sMessage = sMessage;
            NewMessage.sTitle = sTitle;
            NewMessage.sStackTrace = sStackTrace;
            NewMessage.Properties = Properties;
            Write(NewMessage);
        }

        public void Write(Exception exception)
        {
            Write(exception, Log.LogLevels.Error);
        }

        /// <summary>
        /// Each Data entry becomes a property keyed by the entry key's ToString, so Data["id"] = 7
        /// appears in the file as "id (7), ".
        /// </summary>
        public void Write(Exception exception, Log.LogLevels level)
        {
            LogMessage messageLog = new LogMessage();
            messageLog.Level = level;
            messageLog.sMessage = exception.Message;
            messageLog.sStackTrace = exception.StackTrace;
            messageLog.sTitle = "Exception";
            messageLog.sSource = exception.Source;
            messageLog.sTarget = exception.TargetSite != null ? exception.TargetSite.Name : string.Empty;
            foreach (object key in exception.Data.Keys)
            {
                messageLog.Properties.Add(new KeyValuePair<string, object>(key.ToString(), exception.Data[key]));
            }
            Write(messageLog);
        }

        /// <summary>
        /// The IsEnable switch is checked only here; when it is off the message is dropped before
        /// it reaches the queue.
        /// </summary>
        public void Write(LogMessage message)
        {
            if (settings.IsEnable)
                writer.Write(message);
        }
    }

    //------------------------------------------------------------
    // Сообщение лога.
    //------------------------------------------------------------
    public class LogMessage
    {
        /// <summary>
        /// Time is local time taken at construction, so it records when the message was created,
        /// not when the background thread writes it.
        /// </summary>
        public LogMessage()
        {
            Time = DateTime.Now;
            sTitle = string.Empty;
            sMessage = string.Empty;
            sStackTrace = string.Empty;
            // Every LogInstance.Write overload that builds a message overwrites this default; only
            // a LogMessage built by the caller keeps Debug.
            Level = Log.LogLevels.Debug;
            sSource = string.Empty;
            sTarget = string.Empty;
            Properties = new List<KeyValuePair<string, object>>();
        }

        public DateTime Time { get; private set; }

        public string sTitle { get; set; }
        public string sMessage { get; set; }
        public string sStackTrace { get; set; }
        public string sSource { get; set; }
        public string sTarget { get; set; }
        public List<KeyValuePair<string, object>> Properties { get; set; }
        public Log.LogLevels Level { get; set; }
    }

    //------------------------------------------------------------
    // Бумажка для объектов в лог.
    //------------------------------------------------------------
    public static class LogObjectParser
    {
        /// <summary>
        /// Writes an empty line, a header with the runtime type name, then one "Name :: value" line
        /// for each public property, all indented by two tabs; string.Format shows a null value as
        /// empty. A Point with X = 3 gives the header "Loged object :: Point" and "X :: 3". A
        /// getter that throws, or an indexer property, makes the call throw.
        /// </summary>
        public static string Parse(object o)
        {
            System.Text.StringBuilder sb = new System.Text.StringBuilder();
            sb.AppendLine("");
            sb.AppendLine(string.Format("\t\tLoged object :: {0}", o.GetType().Name));
            // Получаем тип класса.
            Type t = o.GetType();
            // Получаем его свойства.
            System.Reflection.PropertyInfo[] props = t.GetProperties();
            // Пробегаемся по всех свойствам.
            foreach (System.Reflection.PropertyInfo prop in props)
            {
                // Получаем у свойства его значение.
                object propValue = prop.GetValue(o, null);
                sb.AppendLine(string.Format("\t\t{0} :: {1}", prop.Name, propValue));
            }
            return sb.ToString();
        }
    }

    //------------------------------------------------------------
    // Настройки для класса Log.
    //------------------------------------------------------------
    public class LogSettings
    {
        private string logPath = string.Empty;

        public LogSettings()
        {
            ResetToDefault();
        }

        public void ResetToDefault()
        {
            IsEnable = true;
            WriteLevel = Log.LogLevels.Information | Log.LogLevels.Debug | Log.LogLevels.Warning | Log.LogLevels.Error | Log.LogLevels.FatalError | Log.LogLevels.Success;
            LogPath = "Logs";
        }

        /// <summary>Включено или выключано.</summary>
        public bool IsEnable { get; set; }

        /// <summary>Уровень сообщений, которые записываются в лог.</summary>
        public Log.LogLevels WriteLevel { get; set; }

        /// <summary>Путь размещения лога.</summary>
        public string LogPath
        {
            get
            {
                return logPath;
            }
            set
            {
                // The application base directory is prefixed on every assignment, so the default
                // "Logs" becomes that directory followed by Logs, and the getter returns the
                // combined string.
                logPath = string.Format("{0}{1}", AppDomain.CurrentDomain.BaseDirectory, value);
            }
        }
    }
}
