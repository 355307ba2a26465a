/*
 * Models a print manager's converter setup. A Worker describes an external program: its path,
 * arguments, process name, reuse flag and wait value. An Extension groups FileTypes under one
 * Worker, and each FileType reads and writes its program settings through its Extension's Worker.
 * A ConverterType name is stored as the Worker name, and FileType.Type parses it back. TextHelpers
 * decodes the Base64 UTF-16 strings that the classes use as format and message text. Three DAO
 * interfaces declare save, update, load and delete for each entity.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Text;
internal class TextHelpers
{
    /// <summary>
    /// Converts the Base64 text to bytes and reads them as UTF-16 little-endian. Invalid Base64
    /// throws FormatException, and a null argument throws ArgumentNullException from Convert.
    /// </summary>
    internal static string DecodeBase64(string text)
    {
        byte[] bytes = System.Convert.FromBase64String(text);
        return System.Text.Encoding.Unicode.GetString(bytes, 0, bytes.Length);
    }
}
namespace PELDEBEX.ServerCluster.Rip.PrintManager
{
    /// <summary>
    /// Ties a named set of FileTypes to a single Worker. The same Worker object may be shared with
    /// other Extensions.
    /// </summary>
    [Serializable()]
    public class Extension : PELDEBEX.ServerCluster.Common.ObjectBase<Extension>
    {
        /// <summary>
        /// Stays null until FileTypes is first read.
        /// </summary>
        private System.Collections.Generic.IList<FileType> m_fileTypes;
        private Worker m_worker;
        private string m_name;
        private bool m_readOnly;
        public Extension()
        {
        }
        /// <summary>
        /// Creates a new Worker named after the enum member, so ConverterType.Shell gives a worker
        /// named "Shell". FileType.Type later parses that name back.
        /// </summary>
        public Extension(ConverterType type)
        {
            m_worker = new Worker(type.ToString());
        }
        public string Name
        {
            get
            {
                return m_name;
            }

            set
            {
                m_name = value;
            }
        }

        public Worker Worker
        {
            get
            {
                return m_worker;
            }

            set
            {
                m_worker = value;
            }
        }
        /// <summary>
        /// Requires Worker to be set. The parameterless constructor leaves m_worker null, and
        /// reading this property then throws NullReferenceException.
        /// </summary>
        public Guid WorkerId
        {
            get
            {
                return m_worker.Id;
            }
        }

        public string ExtensionNames
        {
            get
            {
                StringBuilder sb = new StringBuilder(128);
                // Formats each FileType's ExtName with the decoded format text and appends the
                // results in list order.
                foreach (FileType fileType in FileTypes)
                {
                    sb.AppendFormat(TextHelpers.DecodeBase64("ewAwAH0ALAAgAA=="), fileType.ExtName);
                }
                // Strips the last two characters of the joined text. If the builder holds two
                // characters or fewer, which includes an empty FileTypes list, the result is an
                // empty string.
                if (sb.Length > 2)
                    return sb.ToString(0, sb.Length - 2);
                else
                    return string.Empty;
            }
        }

        public System.Collections.Generic.IList<FileType> FileTypes
        {
            get
            {
                // Creates the list on first read and keeps it, so items added to the returned list
                // stay on this Extension. Assigning null makes the next read create a new empty
                // list.
                return m_fileTypes ?? (m_fileTypes = new System.Collections.Generic.List<FileType>());
            }
            set
            {
                m_fileTypes = value;
            }
        }
        /// <summary>
        /// Keeps the given Worker by reference, so changes made through any holder of that Worker
        /// are seen here.
        /// </summary>
        public Extension(string name, Worker worker)
        {
            Name = name;
            m_worker = worker;
        }

        public bool ReadOnly
        {
            get
            {
                return m_readOnly;
            }

            set
            {
                m_readOnly = value;
            }
        }
    }
    /// <summary>
    /// Maps an extension name (ExtName) to an Extension. Every program setting below is delegated
    /// to that Extension's Worker.
    /// </summary>
    [Serializable()]
    public class FileType : PELDEBEX.ServerCluster.Common.ObjectBase<FileType>
    {
        /// <summary>
        /// Built once by the static constructor through FileType(ConverterType.Unsupported), so its
        /// Type parses to Unsupported.
        /// </summary>
        private static readonly FileType m_unsupported;
        private Extension m_extension;
        private string m_extName;
        static FileType()
        {
            m_unsupported = new FileType(ConverterType.Unsupported);
        }
        public static FileType Unsupported
        {
            get
            {
                return m_unsupported;
            }
        }

        public string ExtName
        {
            get
            {
                return m_extName;
            }

            set
            {
                m_extName = value;
            }
        }
        public FileType()
        {
        }

        public FileType(string extName)
        {
            ExtName = extName;
        }

        /// <summary>
        /// Creates a fresh Extension, and with it a fresh Worker named after the type. ExtName is
        /// left null.
        /// </summary>
        public FileType(ConverterType type)
        {
            m_extension = new Extension(type);
        }

        public FileType(string extName, Extension extension)
        {
            ExtName = extName;
            m_extension = extension;
        }

        /// <summary>
        /// Requires an Extension. The parameterless and name-only constructors leave m_extension
        /// null, and reading this property then throws.
        /// </summary>
        public string ExtensionName
        {
            get
            {
                return m_extension.Name;
            }
        }
        public Extension Extension
        {
            get
            {
                return m_extension;
            }

            set
            {
                m_extension = value;
            }
        }
        /// <summary>
        /// Parses Worker.Name into the enum. "Html" gives Html, and a numeric string such as "2"
        /// gives Shell. A name that matches no member throws ArgumentException.
        /// </summary>
        public ConverterType Type
        {
            get
            {
                return (ConverterType)System.Enum.Parse(typeof(ConverterType), m_extension.Worker.Name);
            }
        }
        /// <summary>
        /// Writes go to the shared Worker, so changing this on one FileType changes it for every
        /// FileType and Extension holding that same Worker. The Worker's length limits apply.
        /// </summary>
        public string FriendlyAppName
        {
            get
            {
                return m_extension.Worker.FriendlyAppName;
            }

            set
            {
                m_extension.Worker.FriendlyAppName = value;
            }
        }
        public string ExePath
        {
            get
            {
                return m_extension.Worker.ExePath;
            }

            set
            {
                m_extension.Worker.ExePath = value;
            }
        }
        public string Arguments
        {
            get
            {
                return m_extension.Worker.Args;
            }

            set
            {
                m_extension.Worker.Args = value;
            }
        }
        public bool ReuseProcessIfExists
        {
            get
            {
                return m_extension.Worker.ReuseProcessIfExists;
            }

            set
            {
                m_extension.Worker.ReuseProcessIfExists = value;
            }
        }
        public string ProcessName
        {
            get
            {
                return m_extension.Worker.ProcessName;
            }

            set
            {
                m_extension.Worker.ProcessName = value;
            }
        }
        public int WaitForExit
        {
            get
            {
                return m_extension.Worker.WaitForExit;
            }

            set
            {
                m_extension.Worker.WaitForExit = value;
            }
        }
    }
    /// <summary>
    /// Holds the launch settings for one external program. The property setters enforce maximum
    /// string lengths and accept null.
    /// </summary>
    [Serializable()]
    public class Worker : PELDEBEX.ServerCluster.Common.ObjectBase<Worker>
    {
        private string m_args;
        private string m_exePath;
        private System.Collections.Generic.IList<Extension> m_extensions;
        private string m_friendlyAppName;
        private string m_name;
        private string m_processName;
        private bool m_reuseProcessIfExists;
        private int m_waitForExit;
        private bool m_readOnly;
        public Worker()
        {
        }
        public string Name
        {
            get
            {
                return m_name;
            }
            set
            {
                // Null passes this check. A 17-character name throws ArgumentOutOfRangeException,
                // with the decoded text as parameter name and the value as both actual value and
                // message.
                if (value != null && value.Length > 16)
                    throw new ArgumentOutOfRangeException(TextHelpers.DecodeBase64("SQBuAHYAYQBsAGkAZAAgAHYAYQBsAHUAZQAgAGYAbwByACAATgBhAG0AZQA="), value, value);
                m_name = value;
            }
        }
        public string FriendlyAppName
        {
            get
            {
                return m_friendlyAppName;
            }
            set
            {
                // The limit here is 64 characters. The rejected value is reported the same way as
                // in Name.
                if (value != null && value.Length > 64)
                    throw new ArgumentOutOfRangeException(TextHelpers.DecodeBase64("SQBuAHYAYQBsAGkAZAAgAHYAYQBsAHUAZQAgAGYAbwByACAARgByAGkAZQBuAGQAbAB5AEEAcABwAE4AYQBtAGUA"), value, value);
                m_friendlyAppName = value;
            }
        }
        public string ExePath
        {
            get
            {
                return m_exePath;
            }
            set
            {
                // Paths longer than 256 characters are rejected.
                if (value != null && value.Length > 256)
                    throw new ArgumentOutOfRangeException(TextHelpers.DecodeBase64("SQBuAHYAYQBsAGkAZAAgAHYAYQBsAHUAZQAgAGYAbwByACAARQB4AGUAUABhAHQAaAA="), value, value);
                m_exePath = value;
            }
        }
        public string Args
        {
            get
            {
                return m_args;
            }
            set
            {
                // Args is limited to 32 characters, so a 33-character argument string throws.
                if (value != null && value.Length > 32)
                    throw new ArgumentOutOfRangeException(TextHelpers.DecodeBase64("SQBuAHYAYQBsAGkAZAAgAHYAYQBsAHUAZQAgAGYAbwByACAAQQByAGcAcwA="), value, value);
                m_args = value;
            }
        }
        public bool ReuseProcessIfExists
        {
            get
            {
                return m_reuseProcessIfExists;
            }
            set
            {
                m_reuseProcessIfExists = value;
            }
        }
        public string ProcessName
        {
            get
            {
                return m_processName;
            }
            set
            {
                // Process names longer than 256 characters are rejected.
                if (value != null && value.Length > 256)
                    throw new ArgumentOutOfRangeException(TextHelpers.DecodeBase64("SQBuAHYAYQBsAGkAZAAgAHYAYQBsAHUAZQAgAGYAbwByACAAUAByAG8AYwBlAHMAcwBOAGEAbQBlAA=="), value, value);
                m_processName = value;
            }
        }
        /// <summary>
        /// Stored as given, with no range check in this class, so negative values are accepted.
        /// </summary>
        public int WaitForExit
        {
            get
            {
                return m_waitForExit;
            }
            set
            {
                m_waitForExit = value;
            }
        }
        /// <summary>
        /// Only stored. None of this class's setters read it.
        /// </summary>
        public bool ReadOnly
        {
            get
            {
                return m_readOnly;
            }
            set
            {
                m_readOnly = value;
            }
        }

        /// <summary>
        /// Assigns the string fields directly, which skips the setters' length checks. Over-long
        /// values passed here are therefore kept without an exception.
        /// </summary>
        public Worker(string name, string friendlyAppName, string exePath, string args, bool reuseProcessIfExists, string processName, int waitForExit)
        {
            m_name = name;
            m_friendlyAppName = friendlyAppName;
            m_exePath = exePath;
            m_args = args;
            ReuseProcessIfExists = reuseProcessIfExists;
            m_processName = processName;
            WaitForExit = waitForExit;
            ReadOnly = false;
        }

        /// <summary>
        /// Sets defaults: process reuse on, wait value 0, and empty strings rather than null for
        /// every text setting.
        /// </summary>
        public Worker(string name)
        {
            m_name = name;
            ReuseProcessIfExists = true;
            WaitForExit = 0;
            m_friendlyAppName = string.Empty;
            m_exePath = string.Empty;
            m_args = string.Empty;
            m_processName = string.Empty;
            ReadOnly = false;
        }

        /// <summary>
        /// Uses the same lazy-list pattern as Extension.FileTypes. Adding an Extension here does
        /// not set that Extension's Worker.
        /// </summary>
        public System.Collections.Generic.IList<Extension> Extensions
        {
            get
            {
                if (m_extensions == null)
                {
                    m_extensions = new System.Collections.Generic.List<Extension>();
                }
                return m_extensions;
            }
            set
            {
                m_extensions = value;
            }
        }

        /// <summary>
        /// With a non-empty friendly name, the name and friendly name are formatted together
        /// through the decoded format text. Otherwise the name is returned alone, which may be
        /// null.
        /// </summary>
        public override string ToString()
        {
            if (!string.IsNullOrEmpty(m_friendlyAppName))
                return string.Format(TextHelpers.DecodeBase64("ewAwAH0AKAB7ADEAfQApAA=="), m_name, m_friendlyAppName);
            else
                return m_name;
        }
    }
    /// <summary>
    /// Member names double as Worker names: Extension(ConverterType) stores them and FileType.Type
    /// parses them. The longest, Unsupported, has 11 characters, within Worker.Name's 16-character
    /// limit.
    /// </summary>
    public enum ConverterType
    {
        Unsupported = 0,
        MSOffice = 1,
        Shell = 2,
        Html = 3,
        Image = 4,
        Text = 5
    }
    /// <summary>
    /// Persistence contract for Extension. Save returns an Extension, and Load looks one up by its
    /// Guid identifier.
    /// </summary>
    public interface IExtensionDao
    {
        Extension Save(Extension extension);
        void Update(Extension extension);
        System.Collections.Generic.IList<Extension> LoadAll();
        Extension Load(Guid id);
        void Delete(Extension extension);
    }
    /// <summary>
    /// Same contract shape for FileType, with an added lookup by name through FindByName.
    /// </summary>
    public interface IFileTypeDao
    {
        FileType Save(FileType fileType);
        void Update(FileType fileType);
        System.Collections.Generic.IList<FileType> LoadAll();
        FileType Load(Guid id);
        FileType FindByName(string name);
        void Delete(FileType fileType);
    }
    /// <summary>
    /// Same contract shape for Worker. Load takes the Guid that Extension.WorkerId exposes.
    /// </summary>
    public interface IWorkerDao
    {
        Worker Save(Worker worker);
        void Update(Worker worker);
        System.Collections.Generic.IList<Worker> LoadAll();
        Worker Load(Guid id);
        void Delete(Worker worker);
    }
}
