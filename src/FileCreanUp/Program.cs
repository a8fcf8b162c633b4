/*
 * Starts a single-instance Windows Forms app and models groups of data files. Main uses a named
 * mutex to refuse a second running copy, then runs Form1 until it closes. DataFileGrp wraps an
 * untyped ArrayList of DataFile items. Its CreateShortCuts call replaces every member except a
 * chosen source with a Windows shortcut to that source, using the WSH COM library. ListDataFileGrp
 * collects such groups and offers only indexed, cast access.
 */
using System;
using System.Windows.Forms;

namespace FileCreanUp
{
    static class Program
    {
        //--------------------------------
        //  実行エントリ
        //--------------------------------
        [STAThread]
        static void Main()
        {
            //====================================
            //  すでに起動しているかどうか
            //====================================
            Application.EnableVisualStyles();
            Application.SetCompatibleTextRenderingDefault(false);
            // The fixed name makes every copy of the program contend for the same mutex object.
            // Passing false for initial ownership means creating it takes no ownership.
            System.Threading.Mutex Mtx = new System.Threading.Mutex(false, "22340175-D0A9-425e-8EC7-8BFD3B29A2D0");
            // A zero timeout tests ownership without blocking. A false result means another
            // running copy holds the mutex, so an error box is shown and Main exits.
            if (!Mtx.WaitOne(0,false)) 
            {
                MessageBox.Show("既にプログラムが起動されています。", "エラー発生", MessageBoxButtons.OK, MessageBoxIcon.Error);
                return;
            }

            //====================================
            //  ウインドウを開く
            //====================================
            Application.Run(new Form1());

            // This is reached only after Application.Run returns when the main form closes. The
            // mutex is released on the same STA thread that acquired it.
            Mtx.ReleaseMutex();
        }
    }



    //-------------------------------------
    //      データファイル
    //-------------------------------------
    internal class DataFileGrp
    {
        /// <summary>
        /// Holds only DataFile objects, since Add accepts no other type and the indexer casts them
        /// back on read.
        /// </summary>
        private System.Collections.ArrayList List;

        //-----------------------------
        //  コンストラクタ
        //-----------------------------
        public DataFileGrp()
        {
            this.List = new System.Collections.ArrayList();
        }

        //-----------------------------
        //  リストの追加
        //-----------------------------
        public void Add(DataFile ArgDFile)
        {
            this.List.Add(ArgDFile);
        }

        //-----------------------------
        //  リストの数
        //-----------------------------
        public int Count
        {
            get
            {
                return this.List.Count;
            }
        }

        //-----------------------------
        //  indexer
        //-----------------------------
        public DataFile this[int nIdx]
        {
            get
            {
                return (DataFile)this.List[nIdx];
            }
        }


        //-----------------------------
        //  ショートカットを作成
        //-----------------------------
        public void CreateShortCuts(int nSrcFileIdx)
        {
            // Example: with three files and nSrcFileIdx 1, files 0 and 2 are deleted and replaced
            // by links to file 1's path.
            for (int i = 0; i < this.Count; i++)
            {
                //--- 削除するファイルの時は作成しない
                if (i != nSrcFileIdx)
                {
                    // The link name keeps the full original name and extension, so "a.txt" becomes
                    // "a.txt.lnk" in the same folder.
                    string sLnkFileName = this[i].FullPath + ".lnk";

                    this[i].Delete();
                    // The source is skipped by the check above and is never deleted here, so each
                    // link targets a file left in place.
                    this.CreateShortCut(sLnkFileName, this[nSrcFileIdx].FullPath);
                }
            }
        }


        //-----------------------------
        //  ショートカットを作成
        //-----------------------------
        private void CreateShortCut(string sLinkFileName, string sTargetFileName)
        {
            //--- WSHを使ってショートカットを作る
            IWshRuntimeLibrary.IWshShell Shell = new IWshRuntimeLibrary.WshShellClass();
            // The cast is needed because the WSH CreateShortcut call returns an untyped object.
            // The shortcut exists only in memory at this point.
            IWshRuntimeLibrary.IWshShortcut Shortcut = (IWshRuntimeLibrary.IWshShortcut)
                        Shell.CreateShortcut(sLinkFileName);
            Shortcut.Description = "ファイルクリーンUPツールで作成したショートカットです。";
            Shortcut.TargetPath = sTargetFileName;
            // Nothing is written to disk until Save, which runs after the target and description
            // are set.
            Shortcut.Save();
        }

    }


    //-------------------------------------
    //      データファイルリスト
    //-------------------------------------
    internal class ListDataFileGrp
    {
        private System.Collections.ArrayList List;

        //-----------------------------
        //  コンストラクタ
        //-----------------------------
        public ListDataFileGrp()
        {
            this.List = new System.Collections.ArrayList();
        }

        //-----------------------------
        //  リストの追加
        //-----------------------------
        public void Add(DataFileGrp ArgDFile)
        {
            this.List.Add(ArgDFile);
        }

        //-----------------------------
        //  リストの数
        //-----------------------------
        public int Count
        {
            get
            {
                return this.List.Count;
            }
        }

        //-----------------------------
        //  indexer
        //-----------------------------
        public DataFileGrp this[int nIdx]
        {
            get
            {
                // Casts back from the untyped ArrayList. An index outside 0..Count-1 makes
                // ArrayList throw.
                return (DataFileGrp)this.List[nIdx];
            }
        }
    }


    //--------------------------------
    //  デリゲートの定義
    //--------------------------------
    internal delegate void ExecVoid();
}
