/*
 * Records one directory's path, an entry count supplied by the caller, its last write time read
 * once through DirectoryInfo, and a settable flag, and deletes that directory on request.
 */
using System;
using System.IO;

namespace FileCreanUp
{
    class DataDir
    {
        private int nId;        //!< 番号
        private string sPath;    //!< ディレクトリパス
        /// <summary>
        /// Holds whatever count the caller passes; DataMgr gives direct files plus direct
        /// subdirectories, so 0 means the directory was empty when scanned.
        /// </summary>
        private int nFileNum;    //!< 存在ディレクトリ、ファイル数
        private DateTime TimeLastUpdate;    //!< 最終更新日時
        /// <summary>
        /// Not set by the constructor, so it starts false until Check is assigned.
        /// </summary>
        private bool bCheck;    //!< 取扱いフラグ

        /// <summary>
        /// コンストラクタ
        /// </summary>
        /// <param name="sArgPath">ディレクトリパス</param>
        /// <param name="nArgFileNum">ディレクトリ、ファイルの存在数</param>
        /// <param name="nArgId">番号</param>
        public DataDir(string sArgPath, int nArgFileNum, int nArgId)
        {
            //パラメータを設定
            nId = nArgId;
            sPath = sArgPath;
            nFileNum = nArgFileNum;

            //追加情報を取得、保存
            DirectoryInfo cDInfo = new DirectoryInfo(sArgPath);
            // Read once here; later changes to the directory are not reflected in LastUpdateTime.
            TimeLastUpdate = cDInfo.LastWriteTime;
        }

        /// <summary>
        /// 削除処理
        /// </summary>
        public void Delete()
        {
            DirectoryInfo cDInfo = new DirectoryInfo(Path);

            // A directory that is already gone is skipped; DirectoryInfo.Delete without arguments
            // is not recursive and throws IOException if the directory still has entries.
            if ( cDInfo.Exists )
                cDInfo.Delete();
        }

        /// <summary>
        /// 番号
        /// </summary>
        public int Id
        {
            get { return nId; }
        }

        /// <summary>
        /// パス
        /// </summary>
        public string Path
        {
            get { return sPath; }
        }

        /// <summary>
        /// 存在数
        /// </summary>
        public int FileNum
        {
            get { return nFileNum; }
        }

        /// <summary>
        /// 最終更新日時
        /// </summary>
        public DateTime LastUpdateTime
        {
            get { return TimeLastUpdate; }
        }

        /// <summary>
        /// 取扱いフラグ
        /// </summary>
        public bool Check
        {
            get 
            {
                return bCheck;
            }
            set
            {
                bCheck = value;
            }
        }
    }
}
