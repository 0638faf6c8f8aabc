/*
 * Sorts one product test's output files after a run: Main checks the keyword and result arguments,
 * turns the optional timestamp or the clock into padded date strings, loads the INI settings, then
 * creates folders, files the text log and files the CSV files, in that order. CreateNeededFolder
 * must run first because the copy steps write into the same date, PASS/FAIL, Log/CSV and barcode
 * paths that the Add*Path methods compute, and FileInfo.CopyTo does not create directories. The
 * working log is copied, renamed and replaced by an empty file; each CSV is copied and deleted.
 * Arguments are positional: keyword, PASS or FAIL, timestamp, barcode.
 */
using System;
using System.Collections.Generic;
using System.IO;

namespace File_Dispatcher
{
    /// <summary>
    /// Date and time parts as text, each two digits except a four-digit year, used to build folder
    /// names and file name stamps.
    /// </summary>
    struct DateAndTimeStruct
    {
        public string strYear;
        public string strMonth;
        public string strDay;
        public string strHour;
        public string strMinute;
        public string strSecond;
    }

    class Program
    {
        const string ApplicationTitle = "FileDispatcher";
        const string ApplicationVersion = "V0.9.1.2";
        /// <summary>
        /// Expected arguments: args[0] is a fixed keyword, args[1] is exactly PASS or FAIL
        /// (case-sensitive), args[2] an optional timestamp and args[3] an optional barcode; a
        /// barcode can only be given together with a timestamp because its position follows it. Any
        /// other call exits with code 0 without touching files.
        /// </summary>
        static void Main(string[] args)
        {
            Console.Title = ApplicationTitle + " " + ApplicationVersion;

            if (args.Length == 0)
            {
                Console.WriteLine(ApplicationTitle + " " + ApplicationVersion);
                System.Environment.Exit(0);
            }

            if (args[0] == "JalriTec")
            {
                // This check guarantees args[1] exists for every helper below, which read it
                // without their own length test.
                if (args.Length >= 2 && (args[1] == "PASS" || args[1] == "FAIL"))
                {
                    DateAndTimeStruct dt = new DateAndTimeStruct();

                    // The date is fixed once here so every folder and file name from this run
                    // shares the same stamp.
                    HandleDateAndTime(DateTime.Now, ref dt, args);
                    ReadINI iniFile = new ReadINI();

                    // Folders must exist before the TXT and CSV copies target them.
                    CreateNeededFolder(dt, iniFile, args);
                    HandleTXTFile(dt, iniFile, args);
                    HandleCSVFile(dt, iniFile, args);

                    Console.WriteLine("Program Finished.");
                    System.Environment.Exit(0);
                }
            }

            System.Environment.Exit(0);
        }

        /// <summary>
        /// Fills strDt from args[2] when present, otherwise from dt. The timestamp is read by
        /// position: characters 0-3 year, 4-5 month, 6-7 day, 9-10 hour, 11-12 minute, 13-14
        /// second, so character 8 is skipped as a separator and the string needs at least 15
        /// characters, else Substring throws ArgumentOutOfRangeException. Digits are not validated,
        /// and the return value is always 0.
        /// </summary>
        public static int HandleDateAndTime(DateTime dt, ref DateAndTimeStruct strDt, string[] args)
        {
            if (args.Length >= 3)
            {
                strDt.strYear = args[2].Substring(0, 4);
                strDt.strMonth = args[2].Substring(4, 2);
                strDt.strDay = args[2].Substring(6, 2);
                strDt.strHour = args[2].Substring(9, 2);
                strDt.strMinute = args[2].Substring(11, 2);
                strDt.strSecond = args[2].Substring(13, 2);
            }
            else
            {
                strDt.strYear = dt.Year.ToString();
                // Manual zero padding keeps every part two characters long; month 3 becomes "03"
                // while minute 45 stays "45", so stamps concatenate at fixed width.
                if (dt.Month < 10)
                {
                    strDt.strMonth = "0" + dt.Month;
                }
                else
                {
                    strDt.strMonth = dt.Month.ToString();
                }
                if (dt.Day < 10)
                {
                    strDt.strDay = "0" + dt.Day;
                }
                else
                {
                    strDt.strDay = dt.Day.ToString();
                }
                if (dt.Hour < 10)
                {
                    strDt.strHour = "0" + dt.Hour;
                }
                else
                {
                    strDt.strHour = dt.Hour.ToString();
                }
                if (dt.Minute < 10)
                {
                    strDt.strMinute = "0" + dt.Minute;
                }
                else
                {
                    strDt.strMinute = dt.Minute.ToString();
                }
                if (dt.Second < 10)
                {                    
                    strDt.strSecond = "0" + dt.Second;
                }
                else
                {
                    strDt.strSecond = dt.Second.ToString();
                }
            }
            return 0;
        }

        /// <summary>
        /// Only a file named exactly ptool_testlog.txt in the current directory is processed; other
        /// .txt files are left alone. The steps run in order: copy to the optional extra folder,
        /// copy into the sorted tree, delete and recreate it empty, then write the simple result
        /// file from that now-empty file.
        /// </summary>
        public static int HandleTXTFile(DateAndTimeStruct dt, ReadINI IniFile, string[] args)
        {
            //For Log File, it always be TXT format
            DirectoryInfo di = new DirectoryInfo(Directory.GetCurrentDirectory());
            foreach (FileInfo fi in di.GetFiles("*.txt"))
            {
                if (fi.Name == "ptool_testlog.txt")
                {
                    HandleAnotherLogFileProcess(fi, dt, IniFile, "LOG", args);
                    HandleMainStoreFileProcess(fi, dt, IniFile, "LOG", args);
                    DeleteTXTFile(fi);
                    HandleSimpleContentLogFileProcess(fi, dt, IniFile, "LOG", args);
                }
            }
            return 0;
        }

        /// <summary>
        /// Starts from the customized root or the current directory and appends date, result,
        /// Log/CSV and barcode levels in turn; each Add step returns its input unchanged when its
        /// switch is off. With date, PASS/FAIL and Log/CSV folders on, a passing log goes to
        /// root\yyyy-MM-dd\PASS\Log.
        /// </summary>
        public static int HandleMainStoreFileProcess(FileInfo fi, DateAndTimeStruct dt, ReadINI IniFile, string p_Type, string[] args)
        {
            string path_1st = "";
            string path_2nd = "";

            if (IniFile.getUseCustomizedPath() == "T")
            {
                path_1st = IniFile.getLogCSVFilePath();
            }
            else
            {
                path_1st = Directory.GetCurrentDirectory();
            }

            path_1st = AddDatePath(dt, IniFile, path_1st);
            path_1st = AddPassFailPath(IniFile, path_1st, args);
            path_1st = AddLogCSVPath(IniFile, p_Type, path_1st, args);
            // path_1st already includes the Log/CSV level; AddBarcodePath adds the barcode only
            // when that level is off, so the two never stack.
            path_2nd = AddBarcodePath(IniFile, p_Type, path_1st, args);
            ModifyFileAndMoveFileToRightPosition(fi, IniFile, dt, p_Type, path_2nd, args);        
            // 1 when the computed folder is the current directory, where a CSV file is not copied.
            return String.Compare(path_2nd, Directory.GetCurrentDirectory()) != 0 ? 0 : 1;
        }

        /// <summary>
        /// Copies the log to the extra folder as barcode_stamp_title.txt, e.g.
        /// B1_yyyyMMddHHmmss_PASS.txt with default titles. Nothing happens unless the switch is
        /// "T", the folder exists and a barcode was given; the title getters never return empty, so
        /// one of the two names is chosen.
        /// </summary>
        public static int HandleAnotherLogFileProcess(FileInfo fi, DateAndTimeStruct dt, ReadINI IniFile, string p_Type, string[] args)
        {
            string newFileName = "";
            string path = "";

            if (IniFile.getUseAnotherLogFilePath() == "T" && Directory.Exists(IniFile.getAnotherLogFilePath()))
            {
                path = IniFile.getAnotherLogFilePath();

                if (args.Length >= 4) //It's for BarcodeName
                {
                    if (args[1] == "PASS" && IniFile.getPassTitle() != "")
                    {
                        newFileName = args[3] + "_" + dt.strYear + dt.strMonth + dt.strDay + dt.strHour + dt.strMinute + dt.strSecond + "_" + IniFile.getPassTitle() + ".txt";
                    }
                    else if (args[1] == "FAIL" && IniFile.getFailTitle() != "")
                    {
                        newFileName = args[3] + "_" + dt.strYear + dt.strMonth + dt.strDay + dt.strHour + dt.strMinute + dt.strSecond + "_" + IniFile.getFailTitle() + ".txt";
                    }
                    // Overwrite is allowed, so a rerun with the same barcode and the same second
                    // replaces the earlier copy.
                    fi.CopyTo(path + "\\" + newFileName, true);
                }
            }
            return 0;
        }

        /// <summary>
        /// Produces a file containing only the result word PASS or FAIL, placed in the configured
        /// folder if it exists or else the current directory, named by SimpleContentLogFileName. It
        /// runs after DeleteTXTFile, so fi now points at the recreated empty log.
        /// </summary>
        public static int HandleSimpleContentLogFileProcess(FileInfo fi, DateAndTimeStruct dt, ReadINI IniFile, string p_Type, string[] args)
        {
            if (IniFile.getUseSimpleContentLogFile() == "T")
            {
                string ucpath;
                if (Directory.Exists(IniFile.getSimpleContentLogFilePath())) // if it exit, go to useCustomized folder
                {
                    ucpath = IniFile.getSimpleContentLogFilePath();

                    string simpleFilename;
                    // The comparison below is on these exact strings, so the target counts as the
                    // working log itself only when both match character for character.
                    string workingFilename = fi.Directory + "\\" + fi.Name;
                    if (IniFile.getSimpleContentLogFileName() != "")
                    {
                        simpleFilename = ucpath + "\\" + IniFile.getSimpleContentLogFileName();
                    }
                    else
                    {
                        simpleFilename = ucpath + "\\ptool_testlog.txt";
                    }

                    //不是同一個檔案，把log檔覆蓋到簡易檢視的位置
                    if (simpleFilename != workingFilename)
                    {                        
                        //把log檔覆蓋到簡易檢視的位置
                        fi.CopyTo(simpleFilename, true); 

                        //複製的過程要注意不能讓檔案被佔住，需先開啟來處理
                        FileStream fs = new FileStream(simpleFilename, FileMode.Open, FileAccess.Write);
                        // The fresh copy is opened for writing and closed at once before the
                        // StreamWriter replaces its content.
                        fs.Flush();
                        fs.Close();

                        //寫入字串到簡易檔案
                        using (StreamWriter sw = new StreamWriter(simpleFilename))
                        {
                            // This StreamWriter constructor truncates the file, so the copied
                            // content is replaced by just PASS or FAIL.
                            sw.Write(args[1]);
                        }
                    }
                    else 
                    {
                        //在WorkingDirectory複寫log檔
                        using (StreamWriter sw = new StreamWriter(fi.OpenWrite()))
                        {
                            // OpenWrite does not truncate; the word is written from the start,
                            // which leaves exactly the word because DeleteTXTFile recreated this
                            // file empty.
                            sw.Flush();
                            sw.Write(args[1]);
                        }
                    }

                }
                else // in currentDirectory
                {
                    // Same steps as above, targeting the current directory when the configured
                    // folder is missing.
                    ucpath = Directory.GetCurrentDirectory();

                    string simpleFilename;
                    string workingFilename = fi.Directory + "\\" + fi.Name;
                    if (IniFile.getSimpleContentLogFileName() != "")
                    {
                        simpleFilename = ucpath + "\\" + IniFile.getSimpleContentLogFileName();
                    }
                    else
                    {
                        simpleFilename = ucpath + "\\ptool_testlog.txt";
                    }

                    //不是同一個檔案，把log檔覆蓋到簡易檢視的位置
                    if (simpleFilename != workingFilename)
                    {
                        //把log檔覆蓋到簡易檢視的位置
                        fi.CopyTo(simpleFilename, true);

                        //複製的過程要注意不能讓檔案被佔住，需先開啟來處理
                        FileStream fs = new FileStream(simpleFilename, FileMode.Open, FileAccess.Write);
                        fs.Flush();
                        fs.Close();

                        //寫入字串到簡易檔案
                        using (StreamWriter sw = new StreamWriter(simpleFilename))
                        {
                            sw.Write(args[1]);
                        }
                    }
                    else
                    {
                        //在WorkingDirectory複寫log檔
                        using (StreamWriter sw = new StreamWriter(fi.OpenWrite()))
                        {
                            sw.Flush();
                            sw.Write(args[1]);
                        }
                    }
                }
            }
            return 0;
        }

        // Delete the file and create a new one with the same name.
        public static int DeleteTXTFile(FileInfo fi)
        {
            // Deleting and recreating leaves an empty file with the same name for the next run;
            // the new FileInfo uses the bare name, so it resolves against the current directory,
            // where HandleTXTFile found the file.
            string fn = fi.Name;
            fi.Delete();

            FileInfo fic = new FileInfo(fn);
            FileStream fs = fic.Create();
            fs.Close();
            return 0;
        }

        /// <summary>
        /// Every .csv file in the current directory is copied into the sorted tree and then
        /// deleted; when the tree is the current directory itself the file stays where it is.
        /// </summary>
        public static int HandleCSVFile(DateAndTimeStruct dt, ReadINI IniFile, string[] args)
        {
            DirectoryInfo di = new DirectoryInfo(Directory.GetCurrentDirectory());
            foreach (FileInfo fi in di.GetFiles("*.csv"))
            {
                if (HandleMainStoreFileProcess(fi, dt, IniFile, "CSV", args) == 0)
                {
                    DeleteCSVFile(fi);
                }
            }
            return 0;
        }

        public static int DeleteCSVFile(FileInfo fi)
        {
            //For CSV File, it is deleted once it has been copied
            fi.Delete();
            return 0;
        }

        //----------------------------------------------
        // Folder Control Functions
        //----------------------------------------------
        public static string AddDatePath(DateAndTimeStruct dt, ReadINI iniFile, string p_Path)
        {
            // Adds a yyyy-MM-dd folder level only when CreateDateFolder is "T".
            string tempPath = p_Path;

            if (iniFile.getCreateDateFolder() == "T")
            {
                tempPath = tempPath + "\\" + dt.strYear + "-" + dt.strMonth + "-" + dt.strDay;
            }

            return tempPath;
        }

        public static string AddPassFailPath(ReadINI iniFile, string p_Path, string[] args)
        {
            string tempPath = p_Path;

            // The folder name is the fixed text PASS or FAIL, not the configurable titles,
            // matching what CreatePassFailLogCsvFolder creates.
            if (iniFile.getCreatePassFailFolder() == "T")
            {
                if (args.Length > 0 && (args[1] == "PASS"))
                {
                    tempPath += "\\" + "PASS";
                }
                else if (args.Length > 0 && (args[1] == "FAIL"))
                {
                    tempPath += "\\" + "FAIL";
                }
            }            
            return tempPath;
        }

        public static string AddLogCSVPath(ReadINI iniFile, string p_Type, string p_Path, string[] args)
        {
            string tempPath = p_Path;

            // Requires the PASS/FAIL level as well, so a Log or CSV folder never sits directly
            // under the root.
            if (iniFile.getCreatePassFailFolder() == "T" && iniFile.getCreateLogCSVFolderInPassFailFolder() == "T")
            {
                if (p_Type.ToUpper() == "LOG") //LOG
                {
                    tempPath += "\\" + "Log";
                }
                else if (p_Type.ToUpper() == "CSV") //CSV
                {
                    tempPath += "\\" + "CSV";
                }
            }           
            return tempPath;
        }

        public static string AddBarcodePath(ReadINI iniFile, string p_Type, string p_Path, string[] args)
        {
            string tempPath = p_Path;

            // Same switch combination as the barcode folder creation in
            // CreatePassFailLogCsvFolder, so the path used here is the one that was created.
            if (iniFile.getCreatePassFailFolder() == "T" && 
                iniFile.getCreateLogCSVFolderInPassFailFolder() == "F" && 
                iniFile.getCreateBarcodeFolderInPassFailFolder() == "T" && 
                args.Length >= 4)
                {
                    tempPath = tempPath + "\\" + args[3];
                }            

            return  tempPath;
        }

        public static void ModifyFileAndMoveFileToRightPosition(FileInfo fi, ReadINI iniFile, DateAndTimeStruct dt, string p_Type, string p_Path, string[] args)
        {
            // Log files are renamed by one of three patterns chosen by the header switches; with
            // barcode B1, PASS, date D and time T: header "T" gives PASS_B1_ptool_testlog_D_T.txt,
            // header "F" with after-barcode "T" gives B1_PASS_ptool_testlog_D_T.txt, and header
            // "F" alone gives B1_ptool_testlog_D_T.txt. Without a barcode that part is dropped. A
            // header value other than "T" or "F" matches no branch and the log is not copied.
            if (p_Type == "LOG")
            {
                string newFileName;
                if (iniFile.getAddPassFailHeader() == "T" && args.Length > 0)
                {
                    if (args[1] == "PASS" || args[1] == "FAIL")
                    {
                        // Cuts at the last dot, so ptool_testlog.txt becomes ptool_testlog.
                        string orginFileNameDelExt = fi.Name.Substring(0, fi.Name.LastIndexOf("."));

                        if (args.Length >= 4)
                        {
                            newFileName = args[1] + "_" + args[3] + "_" + orginFileNameDelExt + "_" + dt.strYear + dt.strMonth + dt.strDay + "_" + dt.strHour + dt.strMinute + dt.strSecond + ".txt";
                        }
                        else
                        {
                            newFileName = args[1] + "_" + orginFileNameDelExt + "_" + dt.strYear + dt.strMonth + dt.strDay + "_" + dt.strHour + dt.strMinute + dt.strSecond + ".txt";
                        }

                        if (args[1] == "PASS")
                        {
                            fi.CopyTo(p_Path + "\\" + newFileName, true);
                        }
                        else if (args[1] == "FAIL")
                        {
                            fi.CopyTo(p_Path + "\\" + newFileName, true);
                        }
                        // Returning here keeps the later patterns from also copying the file.
                        return;
                    }
                }
                if (iniFile.getAddPassFailHeader() == "F" && iniFile.getAddPassFailAfterBarcode() == "T" && args.Length > 0)
                {
                    if (args[1] == "PASS" || args[1] == "FAIL")
                    {
                        string orginFileNameDelExt = fi.Name.Substring(0, fi.Name.LastIndexOf("."));

                        if (args.Length >= 4)
                        {
                            newFileName = args[3] + "_" + args[1] + "_" + orginFileNameDelExt + "_" + dt.strYear + dt.strMonth + dt.strDay + "_" + dt.strHour + dt.strMinute + dt.strSecond + ".txt";
                        }
                        else
                        {
                            newFileName = args[1] + "_" + orginFileNameDelExt + "_" + dt.strYear + dt.strMonth + dt.strDay + "_" + dt.strHour + dt.strMinute + dt.strSecond + ".txt";
                        }

                        if (args[1] == "PASS")
                        {
                            fi.CopyTo(p_Path + "\\" + newFileName, true);
                        }
                        else if (args[1] == "FAIL")
                        {
                            fi.CopyTo(p_Path + "\\" + newFileName, true);
                        }
                        return;
                    }
                }
                // Also reached when after-barcode is not "T"; the result word is then left out of
                // the name.
                if (iniFile.getAddPassFailHeader() == "F")
                {
                    string orginFileNameDelExt = fi.Name.Substring(0, fi.Name.LastIndexOf("."));

                    if (args.Length >= 4)
                    {
                        newFileName = args[3] + "_" + orginFileNameDelExt + "_" + dt.strYear + dt.strMonth + dt.strDay + "_" + dt.strHour + dt.strMinute + dt.strSecond + ".txt";
                    }
                    else
                    {
                        newFileName = orginFileNameDelExt + "_" + dt.strYear + dt.strMonth + dt.strDay + "_" + dt.strHour + dt.strMinute + dt.strSecond + ".txt";
                    }

                    fi.CopyTo(p_Path + "\\" + newFileName, true);
                }
            }
            else if (p_Type == "CSV")
            {
                //For CSV File, if log csv folder path is same with ICT exe file, does not copy and move file
                if (String.Compare(p_Path, Directory.GetCurrentDirectory()) != 0)
                {
                    // CSV files keep their name; they are copied only when the computed folder
                    // differs as a string from the current directory, since otherwise the copy
                    // would target the source file itself.
                    fi.CopyTo(p_Path + "\\" + fi.Name, true);
                }
            }
        }

        //For CreateNeededFolder function
        public static int CreateNeededFolder(DateAndTimeStruct dt, ReadINI iniFile, string[] args)
        {
            // Picks the root the same way HandleMainStoreFileProcess does, so the created folders
            // match the copy targets.
            if (iniFile.getUseCustomizedPath() == "T")
            {
                CreateCustomizedPathFolder(dt, iniFile, args);
            }
            else
            {
                CreateLocalPathFolder(dt, iniFile, args);
            }              
            return 0;
        }
        /// <summary>
        /// Creates the date folder under the configured root when enabled, then the result tree
        /// beneath it; getLogCSVFilePath falls back to the current directory if the root is
        /// missing.
        /// </summary>
        public static int CreateCustomizedPathFolder(DateAndTimeStruct dt, ReadINI iniFile, string[] args)
        {
            //UseCustomizedPath <=> LocalFolder
            string tmpPath;
            if (iniFile.getCreateDateFolder() == "T")
            {
                tmpPath = iniFile.getLogCSVFilePath();
                tmpPath = tmpPath + "\\" + dt.strYear + "-" + dt.strMonth + "-" + dt.strDay;

                if (!Directory.Exists(tmpPath))
                {
                    Directory.CreateDirectory(tmpPath);
                }
                CreatePassFailLogCsvFolder(iniFile, tmpPath, args);
            }
            else
            {
                tmpPath = iniFile.getLogCSVFilePath();
                CreatePassFailLogCsvFolder(iniFile, tmpPath, args);
            }
            return 0;
        }
        /// <summary>
        /// Same as the customized version but rooted at the current directory.
        /// </summary>
        public static int CreateLocalPathFolder(DateAndTimeStruct dt, ReadINI iniFile, string[] args)
        {
            string tmpPath;
            if (iniFile.getCreateDateFolder() == "T")
            {
                tmpPath = Directory.GetCurrentDirectory();
                tmpPath = tmpPath + "\\" + dt.strYear + "-" + dt.strMonth + "-" + dt.strDay;

                if (!Directory.Exists(tmpPath))
                {
                    Directory.CreateDirectory(tmpPath);
                }
                CreatePassFailLogCsvFolder(iniFile, tmpPath, args);
            }
            else
            {
                tmpPath = Directory.GetCurrentDirectory();
                CreatePassFailLogCsvFolder(iniFile, tmpPath, args);
            }

            return 0;
        }

        /// <summary>
        /// Builds the result tree under tmpPath: PASS and FAIL are both created whenever that
        /// switch is on, Log and CSV under each when the second switch is also on, and a barcode
        /// folder only under this run's result and only when the Log/CSV level is off. Each folder
        /// is created only if it does not already exist.
        /// </summary>
        public static int CreatePassFailLogCsvFolder(ReadINI iniFile, string tmpPath, string[] args)
        {
            //Pass and Fail folder
            string Pass_tmpPath = tmpPath + "\\" + "PASS";
            string Fail_tmpPath = tmpPath + "\\" + "FAIL";
            
            string P_Log_tmpPath = Pass_tmpPath + "\\" + "Log";
            string F_Log_tmpPath = Fail_tmpPath + "\\" + "Log";

            string P_CSV_tmpPath = Pass_tmpPath + "\\" + "CSV";
            string F_CSV_tmpPath = Fail_tmpPath + "\\" + "CSV";
            string P_Barcode_tmpPath = "";
            string F_Barcode_tmpPath = "";
            // Without a barcode, or for the other result, these fall back to the plain PASS/FAIL
            // paths, which the guarded creation below does not use.
            if (args.Length >= 4 && args[1] == "PASS")
            {
                P_Barcode_tmpPath = Pass_tmpPath + "\\" + args[3];
            }
            else
            {
                P_Barcode_tmpPath = Pass_tmpPath;
            }
            if (args.Length >= 4 && args[1] == "FAIL")
            {
                F_Barcode_tmpPath = Fail_tmpPath + "\\" + args[3];
            }
            else
            {
                F_Barcode_tmpPath = Fail_tmpPath;
            }

            if (iniFile.getCreatePassFailFolder() == "T")
            {
                if (!Directory.Exists(Pass_tmpPath))
                {
                    Directory.CreateDirectory(Pass_tmpPath);
                }

                if (!Directory.Exists(Fail_tmpPath))
                {
                    Directory.CreateDirectory(Fail_tmpPath);
                }
            }
            if (iniFile.getCreatePassFailFolder() == "T" && iniFile.getCreateLogCSVFolderInPassFailFolder() == "T")
            {
                if (!Directory.Exists(P_Log_tmpPath))
                {
                    Directory.CreateDirectory(P_Log_tmpPath);
                }
                if (!Directory.Exists(F_Log_tmpPath))
                {
                    Directory.CreateDirectory(F_Log_tmpPath);
                }

                if (!Directory.Exists(P_CSV_tmpPath))
                {
                    Directory.CreateDirectory(P_CSV_tmpPath);
                }
                if (!Directory.Exists(F_CSV_tmpPath))
                {
                    Directory.CreateDirectory(F_CSV_tmpPath);
                }
            }
            if (iniFile.getCreatePassFailFolder() == "T" && iniFile.getCreateLogCSVFolderInPassFailFolder() == "F" && iniFile.getCreateBarcodeFolderInPassFailFolder() == "T")
            {
                if ((args.Length >= 4 && args[1] == "PASS") && !Directory.Exists(P_Barcode_tmpPath))
                {
                    Directory.CreateDirectory(P_Barcode_tmpPath);
                }
                if ((args.Length >= 4 && args[1] == "FAIL") && !Directory.Exists(F_Barcode_tmpPath))
                {
                    Directory.CreateDirectory(F_Barcode_tmpPath);
                }
            }

            return 0;
        }

    }//end of class
}
