/*
 * Captures one file's folder, name, size, last write time and MD5 digest when it is constructed,
 * so creating a DataFile reads the whole file once. The digest in Hash is a quick test for
 * different contents, and Compare confirms equal contents by reading both files in blocks and
 * comparing bytes. One MD5 instance is created on first use and shared by every DataFile.
 * SearchStopException carries the message DataMgr raises when a search is stopped.
 */
using System;
using System.IO;
using System.Security.Cryptography;

namespace FileCreanUp
{
    class DataFile
    {
        /// <summary>
        /// 5242880 is 5 × 1024 × 1024 bytes; Compare allocates two buffers of this size on each
        /// call and reads each file in blocks of at most this length.
        /// </summary>
        private const int LEN_READBUFF = 5242880;

        private int nId;            //!< 番号
        private string sPath;       //!< ディレクトリパス
        private string sFile;       //!< ディレクト名
        private long lSize;         //!< ファイルサイズ
        private DateTime TimeLastUpdate;    //!< 最終更新日時
        private string sHash;       //!< ハッシュ値
        private bool bCheck;        //!< 取扱いフラグ

        /// <summary>
        /// Static, so all instances hash with the same object; GetMD5hash creates it the first time
        /// it is null.
        /// </summary>
        private static MD5 Md5 = null;

        /// <summary>
        /// コンストラクタ
        /// </summary>
        /// <param name="sArgPath">パス</param>
        /// <param name="nArgId">番号</param>
        public DataFile(string sArgPath, int nArgId)
        {
            //パラメータを保存
            nId = nArgId;

            //基本情報を取得し保存
            FileInfo cFInfo = new FileInfo(sArgPath);
            // The path is split into folder and name here; FullPath and Compare rebuild it by
            // joining them with a backslash.
            sPath = cFInfo.DirectoryName;
            sFile = cFInfo.Name;
            lSize = cFInfo.Length;
            TimeLastUpdate = cFInfo.LastWriteTime;

            //ハッシュ計算
            sHash = GetMD5hash(sArgPath);

            //追加情報を初期化
            bCheck = false;
        }

        /// <summary>
        /// ハッシュ値算出
        /// </summary>
        /// <param name="sFilePath">ハッシュ算出対象のパス</param>
        /// <returns>算出したハッシュ値</returns>
        private string GetMD5hash(string sFilePath)
        {
            if ( Md5 == null )
            {
                Md5 = new MD5CryptoServiceProvider();
            }

            FileStream fin = null;
            fin = System.IO.File.OpenRead(sFilePath);
            byte[] bytes;
            try
            {
                // ComputeHash reads the stream to its end; the finally block closes the file even
                // if hashing throws.
                bytes = Md5.ComputeHash(fin);
            }
            finally
            {
                fin.Close();
            }

            string sHash = "";
            // Each byte becomes two uppercase hex digits, so the 16-byte MD5 result gives a
            // 32-character string, for example byte 0x0A becomes 0A.
            foreach (byte b in bytes)
            {
                sHash += string.Format("{0:X2}", b);
            }

            return sHash;
        }

        /// <summary>
        /// 削除処理
        /// </summary>
        public void Delete()
        {
            FileInfo cFInfo = new FileInfo(FullPath);
            
            if ( cFInfo.Exists )
                cFInfo.Delete();
        }

        /// <summary>
        /// 内容比較処理
        /// </summary>
        /// <param name="FileTgt">比較対象データ</param>
        /// <returns>比較結果</returns>
        public bool Compare(DataFile FileTgt)
        {
            FileStream fin = null, fin2 = null;
            long i = 0;
            int r, r2;
            byte[] pBuff = new byte[LEN_READBUFF];
            byte[] pBuff2 = new byte[LEN_READBUFF];

            try
            {
                fin = new FileStream(this.Path + "\\" + this.FileName, FileMode.Open, FileAccess.Read);
                fin2 = new FileStream(FileTgt.Path + "\\" + FileTgt.FileName, FileMode.Open, FileAccess.Read);

                // Different lengths mean different contents, so false is returned before any block
                // is read; the finally block still closes both streams.
                if (fin.Length != fin2.Length)
                {
                    return false;
                }

                // i holds the bytes still to compare and drops by each block's read count; a 12 MB
                // pair reads 5, 5 and 2 MB, taking i from 12 MB to 7 MB, 2 MB and 0.
                i = fin.Length;
                while (i > 0)
                {
                    //1ブロック読み込み
                    r = fin.Read(pBuff, 0, LEN_READBUFF);
                    r2 = fin2.Read(pBuff2, 0, LEN_READBUFF);

                    //読み込みバイト数チェック
                    if (r != r2)
                    {
                        // Leaving the loop here keeps i above 0, so the method returns false.
                        break;
                    }

                    //バイナリ比較
                    int j;
                    for (j = 0; j < r; j++)
                    {
                        if (pBuff[j] != pBuff2[j])
                        {
                            break;
                        }
                    }
                    // j stops at the first differing byte, so j < r means a mismatch inside this
                    // block and the loop ends with i still above 0.
                    if (j < r)
                    {
                        break;
                    }

                    //残りファイルサイズ
                    i -= r;
                }
            }
            catch (Exception e)
            {
                // Open and read failures are passed on to the caller after the finally block
                // closes whatever streams were opened.
                throw e;
            }
            finally
            {
                if (fin != null)
                {
                    fin.Close();
                    fin.Dispose();
                }
                if (fin2 != null)
                {
                    fin2.Close();
                    fin2.Dispose();
                }
            }

            // i reaches 0 only after every block matched; two empty files skip the loop with i at
            // 0 and count as equal.
            if (i <= 0)
            {
                return true;
            }
            return false;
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
        /// ファイル名
        /// </summary>
        public string FileName
        {
            get { return sFile; }
        }

        /// <summary>
        /// フルパス
        /// </summary>
        public string FullPath
        {
            get { return sPath + "\\" + sFile; }
        }

        /// <summary>
        /// サイズ
        /// </summary>
        public long Size
        {
            get { return lSize; }
        }

        /// <summary>
        /// 最終更新日時
        /// </summary>
        public DateTime LastUpdateTime
        {
            get { return TimeLastUpdate; }
        }

        /// <summary>
        /// 一致確認ハッシュ値
        /// </summary>
        public string Hash
        {
            get { return sHash; }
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

    class SearchStopException : Exception
    {
        public SearchStopException(string sMessage) : base(sMessage)
        {
        }
    }
}
