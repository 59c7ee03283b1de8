/*
 * Wraps log4net so callers log through static methods without holding a logger of their own. Each
 * call walks the stack to find the first type outside this class and writes under a logger for
 * that type. Before anything else is logged, Program uses this class to point the named file
 * appender at a daily file and to prune old files in that folder. Every call reassigns the one
 * static _log field, which all the methods share.
 */
using System;
using System.IO;
using log4net;
using System.Diagnostics;
using log4net.Config;
using System.Reflection;

namespace Belnotix.Chrono.FileSender
{
    /// <summary>
    /// http://logging.apache.org/log4net/release/manual/configuration.html#Best_Practices
    /// </summary>
    public class LogManager
    {
        /// <summary>
        /// Holds only the logger fetched by the most recent call; each method fetches it again
        /// before use.
        /// </summary>
        private static log4net.ILog _log;

        public static void Debug(object message)
        {
            _log = log4net.LogManager.GetLogger(GetCallingType());
            if (_log.IsDebugEnabled) _log.Debug(message);
        }

        public static void Debug(object message, System.Exception exception)
        {
            _log = log4net.LogManager.GetLogger(GetCallingType());
            if (_log.IsDebugEnabled) _log.Debug(message, exception);
        }

        public static void Info(object message)
        {
            _log = log4net.LogManager.GetLogger(GetCallingType());
            if (_log.IsInfoEnabled) _log.Info(message);
        }

        public static void Info(object message, System.Exception exception)
        {
            _log = log4net.LogManager.GetLogger(GetCallingType());
            if (_log.IsInfoEnabled) _log.Info(message, exception);
        }

        public static void Warn(object message)
        {
            _log = log4net.LogManager.GetLogger(GetCallingType());
            if (_log.IsWarnEnabled) _log.Warn(message);
        }

        public static void Warn(object message, System.Exception exception)
        {
            _log = log4net.LogManager.GetLogger(GetCallingType());
            if (_log.IsWarnEnabled) _log.Warn(message, exception);
        }

        public static void Error(object message)
        {
            _log = log4net.LogManager.GetLogger(GetCallingType());
            if (_log.IsErrorEnabled)_log.Error(message);
        }

        public static void Error(object message, System.Exception exception)
        {
            _log = log4net.LogManager.GetLogger(GetCallingType());
            if (_log.IsErrorEnabled)_log.Error(message, exception);
        }

        /// <summary>
        /// Unlike the other levels, Fatal writes without first testing an enabled flag.
        /// </summary>
        public static void Fatal(object message)
        {
            _log = log4net.LogManager.GetLogger(GetCallingType());
            _log.Fatal(message);
        }

        public static void Fatal(object message, System.Exception exception)
        {
            _log = log4net.LogManager.GetLogger(GetCallingType());
            _log.Fatal(message, exception);
        }

        /// <summary>
        /// Frame 0 is this method and frame 1 the public wrapper, both declared in LogManager, so
        /// the first other declaring type is the caller's. If every frame belongs to LogManager,
        /// its own type is returned.
        /// </summary>
        private static Type GetCallingType()
        {
            StackTrace st = new StackTrace();
            foreach (StackFrame sf in st.GetFrames())
                if (sf.GetMethod().DeclaringType != typeof(LogManager))
                    return sf.GetMethod().DeclaringType;
            return typeof(LogManager);
        }

        /// <summary>
        /// Deletes every file, whatever its name, in the folder holding fichier if its last write
        /// is more than jours days ago; with jours 30, a file last written 31 days ago goes. The
        /// first exception ends the loop, leaving later files unchecked, and is logged through
        /// Error.
        /// </summary>
        public static void CleanLog(string fichier, int jours)
        {
            try
            {
                string strdossier = Path.GetDirectoryName(fichier);
                string strFiltre = "*.*";
                string[] files = Directory.GetFiles(strdossier, strFiltre);
                foreach (string f in files)
                {
                    if (File.GetLastWriteTime(f) < DateTime.Now.AddDays(-jours))
                    {
                        File.Delete(f);
                    }
                }
            }
            catch (System.Exception ex)
            {
                Error("CleanLog", ex);
            }
        }

        /// <summary>
        /// Takes the first appender whose name compares equal and that is a FileAppender, which
        /// includes a rolling file appender. It points that appender at NewFilename and calls
        /// ActivateOptions so the new file is opened. False means nothing matched, and the
        /// configured file stays in use.
        /// </summary>
        internal static bool ChangeLogFileName(string AppenderName, string NewFilename)
        {
            // Change l'appendeur de Log pour ne prendre que le nome de l'application exe 
            log4net.Repository.ILoggerRepository repository = log4net.LogManager.GetRepository();
            foreach (var item in repository.GetAppenders())
            {
                if (item.Name.CompareTo(AppenderName) == 0 && item is log4net.Appender.FileAppender)
                {
                    log4net.Appender.FileAppender SourceAppender = (log4net.Appender.FileAppender)item;
                    SourceAppender.File = NewFilename;
                    SourceAppender.ActivateOptions();
                    return true;
                }
            }
            return false;
        }
        
    }
}
