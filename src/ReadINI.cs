/*
 * Loads the dispatcher's settings once from FileDispatcher.ini in the current working directory
 * and hands them out through getter methods. The constructor reads every key into string fields,
 * or, when the file is absent, fills built-in defaults with every switch set to "F". Flags are
 * kept as raw text that callers compare against "T" and "F"; a missing key reads as an empty
 * string, which matches neither. The path, title and name getters repair bad values on first call
 * and store the repaired value back, so later calls return the same result.
 */
using System.Text;
using System.Runtime.InteropServices;
using System.IO;

namespace File_Dispatcher
{
    /// <summary>
    /// Created by Main before any folder or file work; the Program methods receive it as a
    /// parameter and only read through its getters.
    /// </summary>
    class ReadINI
    {
        /// <summary>
        /// Root of the dated and result folder tree when UseCustomizedPath is "T";
        /// getLogCSVFilePath swaps a nonexistent value for the current directory.
        /// </summary>
        string LogCSVFilePath;
        string AnotherLogFilePath;
        string SimpleContentLogFilePath;
        /// <summary>
        /// Switch fields from here down hold raw INI text, normally "T" or "F"; they are never
        /// parsed, so "t" or "True" count as neither.
        /// </summary>
        string UseCustomizedPath;
        string UseAnotherLogFilePath;
        string UseSimpleContentLogFile;
        string CreateDateFolder;
        string AddPassFailHeader;
        string AddPassFailAfterBarcode;
        string CreatePassFailFolder;
        string CreateLogCSVFolderInPassFailFolder;
        string CreateBarcodeFolderInPassFailFolder;
        string PassTitle;
        string FailTitle;
        string SimpleContentLogFileName;

        #region 读写INI文件Win32 API申明
        [DllImport("kernel32", CharSet = CharSet.Unicode, SetLastError = true)]//返回false表示失败，true为成功
        private static extern bool WritePrivateProfileString(string section, string key, string val, string filePath);

        /// <summary>
        /// Copies the value, or def when the section or key is missing, into retVal, truncated to
        /// fit size characters; the return value is ignored here, so a missing key simply yields an
        /// empty string.
        /// </summary>
        [DllImport("kernel32", CharSet = CharSet.Unicode, SetLastError = true)]//返回取得字符串缓冲区的长度
        private static extern int GetPrivateProfileString(string section, string key, string def, StringBuilder retVal, int size, string filePath);
        #endregion

        public ReadINI()
        {
            // One 1024-character buffer is reused for every key; each call overwrites it before
            // ToString copies the text out.
            System.Text.StringBuilder temp = new System.Text.StringBuilder(1024);

            // Open file
            string IniFilename = Directory.GetCurrentDirectory() + "\\FileDispatcher.ini";
            // Without the INI file the log/CSV root is the current directory and the titles take
            // their defaults; the early return skips all reads.
            if (!File.Exists(IniFilename))
            {
                LogCSVFilePath = Directory.GetCurrentDirectory();
                AnotherLogFilePath = "";
                SimpleContentLogFilePath = "";
                UseCustomizedPath = "F";
                UseAnotherLogFilePath = "F";
                UseSimpleContentLogFile = "F";
                AddPassFailHeader = "F";
                AddPassFailAfterBarcode = "F";
                CreateDateFolder = "F";
                CreatePassFailFolder = "F";
                CreateLogCSVFolderInPassFailFolder = "F";
                CreateBarcodeFolderInPassFailFolder = "F";
                PassTitle = "PASS";
                FailTitle = "FAIL";
                SimpleContentLogFileName = "ptool_testlog.txt";

                return;
            }
            //以下是读系统参数

            #region Path
            GetPrivateProfileString("Path", "LogCSVFilePath", "", temp, 1024, IniFilename);
            LogCSVFilePath = temp.ToString();
            GetPrivateProfileString("Path", "AnotherLogFilePath", "", temp, 1024, IniFilename);
            AnotherLogFilePath = temp.ToString();
            GetPrivateProfileString("Path", "SimpleContentLogFilePath", "", temp, 1024, IniFilename);
            SimpleContentLogFilePath = temp.ToString();
            #endregion

            #region Parameter
            // Each switch is read with an empty default, so an absent key yields "" rather than
            // "F", and callers that test for "F" treat it differently from an explicit "F".
            GetPrivateProfileString("Parameter", "UseCustomizedPath", "", temp, 1024, IniFilename);
            UseCustomizedPath = temp.ToString();
            GetPrivateProfileString("Parameter", "UseAnotherLogFilePath", "", temp, 1024, IniFilename);
            UseAnotherLogFilePath = temp.ToString();
            GetPrivateProfileString("Parameter", "UseSimpleContentLogFile", "", temp, 1024, IniFilename);
            UseSimpleContentLogFile = temp.ToString();
            GetPrivateProfileString("Parameter", "AddPassFailHeader", "", temp, 1024, IniFilename);
            AddPassFailHeader = temp.ToString();
            GetPrivateProfileString("Parameter", "AddPassFailAfterBarcode", "", temp, 1024, IniFilename);
            AddPassFailAfterBarcode = temp.ToString();
            GetPrivateProfileString("Parameter", "CreateDateFolder", "", temp, 1024, IniFilename);
            CreateDateFolder = temp.ToString();
            //PassFailFolder
            //Level_1
            GetPrivateProfileString("Parameter", "CreatePassFailFolder", "", temp, 1024, IniFilename);
            // The folder levels nest: PASS/FAIL first, then Log/CSV inside it, and the barcode
            // level applies only when level 2 is "F".
            CreatePassFailFolder = temp.ToString();
            //Level_2
            GetPrivateProfileString("Parameter", "CreateLogCSVFolderInPassFailFolder", "", temp, 1024, IniFilename);
            CreateLogCSVFolderInPassFailFolder = temp.ToString();
            //Level_3
            GetPrivateProfileString("Parameter", "CreateBarcodeFolderInPassFailFolder", "", temp, 1024, IniFilename);
            CreateBarcodeFolderInPassFailFolder = temp.ToString();    
            #endregion

            #region FileName
            // PassTitle
            GetPrivateProfileString("FileName", "PassTitle", "", temp, 1024, IniFilename);
            // Empty titles are replaced by "PASS" or "FAIL" in the getters, not here.
            PassTitle = temp.ToString();
            // FailTitle
            GetPrivateProfileString("FileName", "FailTitle", "", temp, 1024, IniFilename);
            FailTitle = temp.ToString();
            // SimpleContentLogFileName
            GetPrivateProfileString("FileName", "SimpleContentLogFileName", "", temp, 1024, IniFilename);
            SimpleContentLogFileName = temp.ToString();
            #endregion
        }

        /// <summary>
        /// Returns the configured root if that directory exists now; otherwise the field is
        /// overwritten with the current directory, so an empty or stale path falls back for this
        /// and later calls.
        /// </summary>
        public string getLogCSVFilePath()
        {
            if (!Directory.Exists(LogCSVFilePath))
            {
                LogCSVFilePath = Directory.GetCurrentDirectory();
            }
            return LogCSVFilePath;
        }
        /// <summary>
        /// A missing directory becomes "", and Directory.Exists("") is false, so callers that
        /// recheck existence skip the feature.
        /// </summary>
        public string getAnotherLogFilePath()
        {
            if (!Directory.Exists(AnotherLogFilePath))
            {
                AnotherLogFilePath = "";
            }
            return AnotherLogFilePath;
        }
        public string getSimpleContentLogFilePath()
        {
            if (!Directory.Exists(SimpleContentLogFilePath))
            {
                SimpleContentLogFilePath = "";
            }
            return SimpleContentLogFilePath;
        }
        public string getUseCustomizedPath()
        {
            return UseCustomizedPath;
        }
        public string getUseAnotherLogFilePath()
        {
            return UseAnotherLogFilePath;
        }
        public string getUseSimpleContentLogFile()
        {
            return UseSimpleContentLogFile;
        }
        public string getAddPassFailHeader()
        {
            return AddPassFailHeader;
        }
        public string getAddPassFailAfterBarcode()
        {
            return AddPassFailAfterBarcode;
        }
        public string getCreateDateFolder()
        {
            return CreateDateFolder;
        }
        public string getCreatePassFailFolder()
        {
            return CreatePassFailFolder;
        }
        public string getCreateLogCSVFolderInPassFailFolder()
        {
            return CreateLogCSVFolderInPassFailFolder;
        }
        public string getCreateBarcodeFolderInPassFailFolder()
        {
            return CreateBarcodeFolderInPassFailFolder;
        }
        /// <summary>
        /// An empty title is replaced with the default and cached, so the result is never empty.
        /// </summary>
        public string getPassTitle()
        {
            if (PassTitle == "")
            {
                PassTitle = "PASS";
            }
            return PassTitle;
        }
        public string getFailTitle()
        {
            if (FailTitle == "")
            {
                FailTitle = "FAIL";
            }
            return FailTitle;
        }
        /// <summary>
        /// Falls back when blank to ptool_testlog.txt, the same name HandleTXTFile looks for, so by
        /// default the simple file and the working log share a name.
        /// </summary>
        public string getSimpleContentLogFileName()
        {
            if (SimpleContentLogFileName == "")
            {
                SimpleContentLogFileName = "ptool_testlog.txt";
            }
            return SimpleContentLogFileName;
        }
    }//class ReadINI
}
