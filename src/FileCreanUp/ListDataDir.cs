using System.Collections.Generic;
using System.Collections;

namespace FileCreanUp
{
    /// <summary>
    /// Typed wrapper over an ArrayList of DataDir, used for the empty-folder results.
    /// </summary>
    class ListDataDir
    {
        private ArrayList List; //!< データリスト

        /// <summary>
        /// コンストラクタ
        /// </summary>
        public ListDataDir()
        {
            //!< データリスト初期化
            List = new ArrayList();
        }

        /// <summary>
        /// 追加処理
        /// </summary>
        /// <param name="ArgDDir">追加要素</param>
        public void Add(DataDir ArgDDir)
        {
            List.Add(ArgDDir);
        }

        /// <summary>
        /// インデックス読取り
        /// </summary>
        /// <param name="nIdx">インデックス値</param>
        /// <returns>要素</returns>
        public DataDir this[int nIdx]
        {
            // The element is cast back to DataDir. An index outside 0..Count-1 throws.
            get { return (DataDir)List[nIdx]; }
        }

        /// <summary>
        /// 要素数読取り
        /// </summary>
        public int Count
        {
            get { return List.Count; }
        }
    }
}
