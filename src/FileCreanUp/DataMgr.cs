/*
 * Turns a folder tree into flat lists of DataDir and DataFile records and answers four queries
 * over them: groups of files sharing a name, groups of files with identical contents, zero-length
 * files and directories with no entries. Init must run first; each search reads only the stored
 * lists, and the two grouping searches mark files through DataFile.Check after clearing every
 * flag. Directories and files get ids from 1 upward in scan order. Every loop calls
 * SearchStopCheck, which is where a request from SetSearchStop takes effect.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Collections;

namespace FileCreanUp
{
    /// <summary>
    /// Scans a folder tree once in Init, then runs the searches on the stored lists. A stop request
    /// makes the next checkpoint clear both lists and throw SearchStopException.
    /// </summary>
    class DataMgr
    {
        private ArrayList ListFile; //!< ファイルリスト
        private ArrayList ListDir;  //!< ディレクトリリスト

        /// <summary>
        /// Set only by SetSearchStop and reset only at the start of Init, so after a stop every
        /// later search that reaches a checkpoint throws again until Init runs.
        /// </summary>
        private bool bStopFlg;      //!< 中断フラグ

        public DataMgr()
        {
            ListFile = new ArrayList();
            ListDir = new ArrayList();
        }

        /// <summary>
        /// データ構造初期化
        /// </summary>
        /// <param name="sRootPath">ルートパス</param>
        public void Init(string sRootPath)
        {
            ListDir.Clear();
            ListFile.Clear();
            bStopFlg = false;

            //! サブディレクトリパス
            String[] sListSubPath
             = Directory.GetDirectories(sRootPath, "*", SearchOption.AllDirectories);

            //! 並び替え
            //! ルートパス 
            String[] Path = new String[sListSubPath.Length + 1];
            // GetDirectories with AllDirectories lists descendants but not the root itself, so the
            // root is put at index 0 and becomes directory 1.
            Path.SetValue(sRootPath, 0);
            //! サブディレクトリパス
            sListSubPath.CopyTo(Path, 1);

            //! 全ディレクトリパス繰返し処理
            int nIdDir = 0;
            // File ids continue across directories, so they run 1 to N over the whole tree rather
            // than restarting per folder.
            int nIdFile = 0;
            foreach ( String sPath in Path )
            {
                SearchStopCheck("初期処理の検索を中断しました。");

                //! ファイル情報取得
                String[] ListAddFile
                     = Directory.GetFiles(sPath, "*", SearchOption.TopDirectoryOnly);

                //! ディレクトリ情報取得
                String[] ListAddDir
                     = Directory.GetDirectories(sPath, "*", SearchOption.TopDirectoryOnly);

                //! ディレクトリ情報をデータリストに保存
                ++nIdDir;
                // The count covers direct files and direct subdirectories, so a folder holding
                // only two empty subfolders gets 2, not 0, and is not reported by SearchNullDir.
                DataDir DDir = new DataDir(sPath, ListAddFile.Length + ListAddDir.Length, nIdDir);
                ListDir.Add(DDir);

                //! ディレクトリ配下のサブファイル毎の繰返し処理
                foreach ( String sAddFile in ListAddFile )
                {
                    SearchStopCheck("初期処理での検索を中止しました。");

                    // Each DataFile constructed below hashes its whole file, so Init reads every
                    // byte in the tree once.
                    ++nIdFile;

                    //! ファイル情報をデータリストに保存
                    DataFile DFile = new DataFile(sAddFile, nIdFile);
                    ListFile.Add(DFile);
                }
            }
        }

        /// <summary>
        /// 確認フラグクリア
        /// </summary>
        private void ListFileCheckClear()
        {
            // Clearing flags keeps marks left by an earlier search from excluding files from this
            // one.
            for (int i = 0; i < ListFile.Count; i++)
            {
                DataFile cDFile = (DataFile)ListFile[i];
                cDFile.Check = false;
            }
        }

        /// <summary>
        /// ファイル名一致検索
        /// </summary>
        /// <returns></returns>
        public ListDataFileGrp SearchNameAgree()
        {
            ListDataFileGrp cRstList = new ListDataFileGrp();

            ListFileCheckClear();

            // Each pair i < j is compared once. Files already grouped are skipped as targets, so
            // with A, B, C all named x, i = 0 forms [A, B, C] and i = 1 finds C marked and forms
            // nothing; each file joins at most one group, led by its earliest file in scan order.
            for (int i = 0; i < ListFile.Count; ++i)
            {
                DataFileGrp cDFGrp = null;

                //! 比較データ
                DataFile cDFOrg = (DataFile)ListFile[i];

                //! 比較対象データ
                for (int j = i + 1; j < ListFile.Count; ++j)
                {
                    // The checkpoint sits in the inner loop, so with fewer than two files no stop
                    // check happens.
                    SearchStopCheck("ファイル名一致検索処理での検索を中止しました。");

                    //! ファイルデータ取得
                    DataFile cDFTgt = (DataFile)ListFile[j];

                    //! 確認済みでない場合
                    if ( cDFTgt.Check == false )
                    {
                        //ファイル名の比較
                        if (cDFOrg.FileName == cDFTgt.FileName)
                        {
                            //一致したファイルグループの場合
                            if ( cDFGrp == null )
                            {
                                // The origin joins only when the first match appears, so a file
                                // with no match produces no group and every group has at least two
                                // files.
                                cDFGrp = new DataFileGrp();
                                cDFGrp.Add(cDFOrg);
                            }
                            //比較対象ファイルをグループに登録
                            cDFGrp.Add(cDFTgt);

                            //取扱いフラグを立てる
                            cDFTgt.Check = true;
                        }
                    }
                }

                //取扱いファイルグループの場合
                if ( cDFGrp != null )
                {
                    cRstList.Add(cDFGrp);
                }
            }

            return cRstList;
        }

        /// <summary>
        /// ファイル内容一致検索
        /// </summary>
        /// <returns></returns>
        public ListDataFileGrp SearchContAgree()
        {
            ListDataFileGrp cRstList = new ListDataFileGrp();

            ListFileCheckClear();
            
            for (int i = 0; i < ListFile.Count; ++i)
            {
                DataFileGrp cDFGrp = null;

                //! 比較データ
                DataFile cDFOrg = (DataFile)ListFile[i];

                //! 比較対象データ
                for (int j = i + 1; j < ListFile.Count; ++j)
                {
                    // The Hash test below comes first and short-circuits, so the byte-by-byte
                    // Compare runs only for pairs whose MD5 strings match; an exception from
                    // Compare propagates out of this method.
                    SearchStopCheck("ファイル内容一致検索処理での検索を中止しました。");

                    //! ファイルデータ取得
                    DataFile cDFTgt = (DataFile)ListFile[j];

                    //! 確認済みでない場合
                    if (cDFTgt.Check == false)
                    {
                        //ファイル内容が一致しているか
                        if ( cDFOrg.Hash == cDFTgt.Hash && cDFOrg.Compare(cDFTgt))
                        {
                            //一致したファイルグループの場合
                            if (cDFGrp == null)
                            {
                                cDFGrp = new DataFileGrp();
                                cDFGrp.Add(cDFOrg);
                            }
                            //比較対象ファイルをグループに登録
                            cDFGrp.Add(cDFTgt);

                            //取扱いフラグを立てる
                            cDFTgt.Check = true;
                        }
                    }
                }

                //取扱いファイルグループの場合
                if (cDFGrp != null)
                {
                    cRstList.Add(cDFGrp);
                }
            }

            return cRstList;
        }

        /// <summary>
        /// ファイルサイズ0のファイル検索処理
        /// </summary>
        public ListDataFile SearchNullFile()
        {
            //!< 取扱リスト生成
            ListDataFile List = new ListDataFile();

            for (int i = 0; i < ListFile.Count; ++i)
            {
                SearchStopCheck("空ファイル検索処理での検索を中止しました。");

                //!< ファイルデータ取得
                DataFile DFile = (DataFile)ListFile[i];

                if ( DFile.Size == 0 )
                {
                    //!< 取扱リスト登録
                    List.Add(DFile);
                }
            }

            return List;
        }

        /// <summary>
        /// 空ディレクトリ検索処理
        /// </summary>
        public ListDataDir SearchNullDir()
        {
            //!< 取扱リスト生成
            ListDataDir List = new ListDataDir();

            for (int i = 0; i < ListDir.Count; ++i)
            {
                SearchStopCheck("空ディレクトリ検索処理での検索を中止しました。");

                //!< ディレクトリデータ取得
                DataDir DDir = (DataDir)ListDir[i];

                // FileNum 0 means no files and no subdirectories when Init scanned this directory.
                if (DDir.FileNum == 0)
                {
                    //!< 取扱リスト登録
                    List.Add(DDir);
                }
            }

            return List;
        }

        /// <summary>
        /// 検索中断チェック
        /// </summary>
        /// <param name="sMessage">検索中断メッセージ</param>
        private void SearchStopCheck(string sMessage)
        {
            //検索中断、リスト情報を除去して、中断発生を通知
            if (bStopFlg)
            {
                // Both lists are emptied before throwing, so results from a stopped run cannot be
                // reused; the message names the phase that was stopped.
                ListDir.Clear();
                ListFile.Clear();
                throw new SearchStopException(sMessage);
            }
 
        }

        /// <summary>
        /// 検索中断要求
        /// </summary>
        public void SetSearchStop()
        {
            // Only sets the flag; a running loop stops at its next SearchStopCheck call, not at
            // once.
            bStopFlg = true;
        }
    }
}
