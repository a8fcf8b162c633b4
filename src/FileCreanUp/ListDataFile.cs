using System.Collections.Generic;
using System.Collections;

namespace FileCreanUp
{
    /// <summary>
    /// Typed wrapper over an ArrayList of DataFile. The indexer casts each element back to
    /// DataFile.
    /// </summary>
    class ListDataFile
    {
        private ArrayList List;     //!< データリスト

        /// <summary>
        /// コンストラクタ
        /// </summary>
        public ListDataFile()
        {
            //!< データリスト初期化
            List = new ArrayList();
        }

        /// <summary>
        /// 追加処理
        /// </summary>
        /// <param name="ArgDFile">追加要素</param>
        public void Add(DataFile ArgDFile)
        {
            List.Add(ArgDFile);
        }

        /// <summary>
        /// インデックス読取り
        /// </summary>
        /// <param name="nIdx">インデックス値</param>
        /// <returns>要素</returns>
        public DataFile this[int nIdx]
        {
            // An index outside 0..Count-1 throws, as with the ArrayList underneath.
            get { return (DataFile)List[nIdx]; }
        }

        /// <summary>
        /// 要素数読取り
        /// </summary>
        public int Count
        {
            get { return List.Count;  }
        }
    }
}
