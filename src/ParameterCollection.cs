using System;
using System.Collections.Generic;

namespace Execl
{
    /// <summary>
    /// 参数集合对象 - excel到数据库 由于融合多个问题 选择型的集合参数
    /// </summary>
    public class ParameterCollection : System.Collections.CollectionBase//加入集合基类以实现参数类型的集合识别
    {
        #region 属性
        private string datafield;
        private string excelfield;

        #endregion

        #region 构造
        /// <summary>
        /// 以列名对照构造参数
        /// </summary>
        /// <param name="datafield"></param>
        /// <param name="excelfield"></param>
        public ParameterCollection(string datafield, string excelfield)
        {
            this.datafield = datafield;
            this.excelfield = excelfield;
        }

        public ParameterCollection()
        {

        }

        #endregion

        #region 属性

        /// <summary>
        /// DataTable的列名
        /// </summary>
        public string Datafield
        {
            get { return datafield; }
            set { datafield = value; }
        }
        /// <summary>
        /// Excel中的列名
        /// </summary>
        public string Excelfield
        {
            get { return excelfield; }
            set { excelfield = value; }
        }

        /// <summary>
        /// 通过下标找到参数
        /// </summary>
        /// <param name="Index"></param>
        /// <returns></returns>
        public ParameterCollection this[int Index]//集合属性索引返回类型参照HashTable集合的this定义返回类型
        {
            // Cast holds because Add only ever stores ParameterCollection entries.
            get { return (ParameterCollection)List[Index]; }
        }
        #endregion

        #region 方法

        /// <summary>
        /// 添加参数字段对照
        /// </summary>
        /// <param name="datafield">DataTable的列名</param>
        /// <param name="excelfield">Excel的列名</param>
        public void Add(string datafield, string excelfield)
        {
            ParameterCollection objparameter = new ParameterCollection(datafield, excelfield); //集合允许直接添加xx字段
            this.List.Add(objparameter);//返还集合添加
        }

        #endregion
    }
}
