/*
 * Lets the user pick a root folder, run one of four searches, and act on the results: replace
 * duplicates with shortcuts, or delete empty files and folders. Each search button passes
 * ExecSearch a delegate that stores the result in one of three list fields. ExecSearch clears the
 * old results, disables the buttons and runs Init plus that delegate on a background thread,
 * recording any exception in sErrMessage. The worker then marshals ShowResult onto the UI thread.
 * ShowResult fills the list from whichever field is non-null and enables the one action button
 * that fits that kind of result.
 */
using System;
using System.Threading;
using System.Windows.Forms;

namespace FileCreanUp
{
    /// <summary>
    /// メインウインドウ: フォルダを選び、検索をワーカースレッドで実行して結果を一覧に表示する
    /// </summary>
    public partial class Form1 : Form
    {
        /// <summary>
        /// A single instance serves every search; ExecSearch calls Init on it with the current root
        /// before each run.
        /// </summary>
        private DataMgr cDMgr;              //!< データ管理
        /// <summary>
        /// Written by the worker thread and read by ShowResult; null means the last search was not
        /// of this kind.
        /// </summary>
        private ListDataFileGrp cGrpList;   //!< 一致検索結果
        private ListDataFile cFileList;     //!< 空ファイル検索結果
        private ListDataDir cDirList;       //!< 空フォルダ検索結果
        /// <summary>
        /// Null after a search means it finished without error or stop.
        /// </summary>
        private string sErrMessage;         //!< 検索で発生したエラーメッセージ

        //-----------------------------
        //  コンストラクタ
        //-----------------------------
        public Form1()
        {
            InitializeComponent();
            cDMgr = new DataMgr();
        }

        //-----------------------------
        //  フォルダ選択
        //-----------------------------
        private void btnBrowse_Click(object sender, EventArgs e)
        {
            using (FolderBrowserDialog cDlg = new FolderBrowserDialog())
            {
                // Opens the dialog at the folder already typed, if any.
                cDlg.SelectedPath = txtFolder.Text;
                if (cDlg.ShowDialog(this) == DialogResult.OK)
                {
                    txtFolder.Text = cDlg.SelectedPath;
                }
            }
        }

        //-----------------------------
        //  検索ボタン
        //-----------------------------
        private void btnSearchName_Click(object sender, EventArgs e)
        {
            // The delegate runs on the worker thread and only stores the result; nothing touches
            // controls there.
            ExecSearch(delegate { cGrpList = cDMgr.SearchNameAgree(); });
        }

        private void btnSearchCont_Click(object sender, EventArgs e)
        {
            ExecSearch(delegate { cGrpList = cDMgr.SearchContAgree(); });
        }

        private void btnSearchNullFile_Click(object sender, EventArgs e)
        {
            ExecSearch(delegate { cFileList = cDMgr.SearchNullFile(); });
        }

        private void btnSearchNullDir_Click(object sender, EventArgs e)
        {
            ExecSearch(delegate { cDirList = cDMgr.SearchNullDir(); });
        }

        //-----------------------------
        //  検索中断
        //-----------------------------
        private void btnStop_Click(object sender, EventArgs e)
        {
            // Only asks DataMgr to stop; the worker still ends through ExecSearch's catch and
            // ShowResult, which re-enables the buttons.
            cDMgr.SetSearchStop();
        }

        //-----------------------------
        //  検索をワーカースレッドで実行
        //-----------------------------
        private void ExecSearch(ExecVoid fnSearch)
        {
            // Read on the UI thread before the thread starts, because the worker must not touch
            // controls.
            string sRootPath = txtFolder.Text;

            //--- 前回の結果を消して、検索中の表示にする
            lvResult.Items.Clear();
            // All three fields are cleared so ShowResult, which checks each for null, shows only
            // this search's output.
            cGrpList = null;
            cFileList = null;
            cDirList = null;
            sErrMessage = null;
            // Disabling the search buttons keeps a second worker from starting while this one
            // writes the shared fields.
            SetSearching(true);

            Thread cThread = new Thread(delegate()
            {
                try
                {
                    // Init runs before every search; the tests show that a run following a stop
                    // succeeds once Init is called again.
                    cDMgr.Init(sRootPath);
                    fnSearch();
                }
                catch (Exception e)
                {
                    //--- 中断(SearchStopException)もエラーも、メッセージを表示する
                    sErrMessage = e.Message;
                }
                // Reached on success, error and stop alike, so the buttons are always restored.
                // Invoke blocks the worker until ShowResult returns.
                Invoke(new ExecVoid(ShowResult));
            });
            // A background thread does not keep the process alive, so closing the window does not
            // wait for a running search.
            cThread.IsBackground = true;
            cThread.Start();
        }

        //-----------------------------
        //  ボタンの状態を切り替え
        //-----------------------------
        private void SetSearching(bool bSearching)
        {
            btnBrowse.Enabled = !bSearching;
            btnSearchName.Enabled = !bSearching;
            btnSearchCont.Enabled = !bSearching;
            btnSearchNullFile.Enabled = !bSearching;
            btnSearchNullDir.Enabled = !bSearching;
            btnStop.Enabled = bSearching;
            // Both action buttons are off in either state; ShowResult re-enables only the one that
            // matches the result kind.
            btnShortCut.Enabled = false;
            btnDelete.Enabled = false;
        }

        //-----------------------------
        //  検索結果を表示 (UIスレッド)
        //-----------------------------
        private void ShowResult()
        {
            SetSearching(false);
            // After an error or a stop the list stays empty and no action button is enabled.
            if (sErrMessage != null)
            {
                ShowError(sErrMessage);
                return;
            }

            lvResult.BeginUpdate();
            if (cGrpList != null)
            {
                for (int i = 0; i < cGrpList.Count; i++)
                {
                    for (int j = 0; j < cGrpList[i].Count; j++)
                    {
                        // Group numbers start at 1, so group 0 shows "1". Every row of a group
                        // gets the same group object as Tag, which btnShortCut_Click relies on.
                        AddFileItem(cGrpList[i][j], (i + 1).ToString(), cGrpList[i]);
                    }
                }
                btnShortCut.Enabled = true;
            }
            if (cFileList != null)
            {
                for (int i = 0; i < cFileList.Count; i++)
                {
                    // The Tag is the DataFile itself, so btnDelete_Click's type check sends it
                    // down the file branch.
                    AddFileItem(cFileList[i], "", cFileList[i]);
                }
                btnDelete.Enabled = true;
            }
            if (cDirList != null)
            {
                for (int i = 0; i < cDirList.Count; i++)
                {
                    // Folder rows leave the group, name and size columns blank.
                    ListViewItem cItem = new ListViewItem(new string[] {
                        "", "", cDirList[i].Path, "", cDirList[i].LastUpdateTime.ToString() });
                    cItem.Tag = cDirList[i];
                    lvResult.Items.Add(cItem);
                }
                btnDelete.Enabled = true;
            }
            lvResult.EndUpdate();
        }

        //-----------------------------
        //  エラーメッセージを表示
        //-----------------------------
        private void ShowError(string sMessage)
        {
            MessageBox.Show(this, sMessage, Text, MessageBoxButtons.OK, MessageBoxIcon.Error);
        }

        //-----------------------------
        //  ファイルの行を追加
        //-----------------------------
        private void AddFileItem(DataFile cDFile, string sGrpNo, object oTag)
        {
            // Values follow the designer's column order: group, name, folder, size, update time.
            ListViewItem cItem = new ListViewItem(new string[] {
                sGrpNo, cDFile.FileName, cDFile.Path, cDFile.Size.ToString(), cDFile.LastUpdateTime.ToString() });
            cItem.Tag = oTag;
            lvResult.Items.Add(cItem);
        }

        //-----------------------------
        //  ショートカット作成
        //-----------------------------
        private void btnShortCut_Click(object sender, EventArgs e)
        {
            // MultiSelect is off, so at most one row is selected; with none, nothing happens.
            if (lvResult.SelectedItems.Count == 0)
            {
                return;
            }
            ListViewItem cSelItem = lvResult.SelectedItems[0];
            // The cast holds because this button is enabled only after a group search, whose rows
            // all carry a DataFileGrp.
            DataFileGrp cDFGrp = (DataFileGrp)cSelItem.Tag;

            //--- グループ内での選択ファイルの位置 (グループの行は続けて並ぶ)
            int nSrcFileIdx = 0;
            // Counts the rows just above the selection that share its group. Group rows are added
            // together and in order, so the count is the file's index in the group. For example,
            // with rows 3, 4 and 5 in one group and row 5 selected, rows 4 and 3 match and row 2
            // does not, giving 2.
            for (int i = cSelItem.Index - 1; i >= 0 && lvResult.Items[i].Tag == cDFGrp; i--)
            {
                nSrcFileIdx++;
            }

            try
            {
                // If this throws, the group's rows stay in the list.
                cDFGrp.CreateShortCuts(nSrcFileIdx);
            }
            catch (Exception ex)
            {
                ShowError(ex.Message);
                return;
            }

            //--- 処理したグループの行を除く
            for (int i = lvResult.Items.Count - 1; i >= 0; i--)
            {
                // Matching is by object identity with the group, and the loop runs backward so
                // RemoveAt does not shift rows not yet visited.
                if (lvResult.Items[i].Tag == cDFGrp)
                {
                    lvResult.Items.RemoveAt(i);
                }
            }
        }

        //-----------------------------
        //  チェックした空ファイル、空フォルダを削除
        //-----------------------------
        private void btnDelete_Click(object sender, EventArgs e)
        {
            try
            {
                // Runs backward so removing a row does not skip the next one.
                for (int i = lvResult.Items.Count - 1; i >= 0; i--)
                {
                    ListViewItem cItem = lvResult.Items[i];
                    if (!cItem.Checked)
                    {
                        continue;
                    }
                    // Any Tag that is not a DataFile is treated as a DataDir; ShowResult sets only
                    // these two kinds on rows while this button is enabled.
                    if (cItem.Tag is DataFile)
                    {
                        ((DataFile)cItem.Tag).Delete();
                    }
                    else
                    {
                        ((DataDir)cItem.Tag).Delete();
                    }
                    // A row is removed only after its delete returns. The first exception ends the
                    // loop, leaving the rows not yet deleted in place.
                    lvResult.Items.RemoveAt(i);
                }
            }
            catch (Exception ex)
            {
                ShowError(ex.Message);
            }
        }
    }
}
