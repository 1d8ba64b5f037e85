/*
 * Reads the DAL app setting once and builds the matching data access object by loading the
 * assembly of that name and instantiating a class named from it.
 */
using System.Configuration;
using System.Reflection;	//命名空间 给动态加载DLL用

namespace DALFactory
{
    /// <summary>
    /// 抽象工厂模式。根据App.config里的数据库类型（SQLServer或Access）生成对应的数据库层对象，以供给BLL调用
    /// </summary>
    public class DateAccess
    {
        //加载配置文件里DAL节点里的程序集名：AccessDAL或SQLServerDAL，从而加载不同的DataAccess类 
        private static readonly string path = ConfigurationManager.AppSettings["DAL"];
        /// <summary>
        /// The constructor is private, so callers reach the object only through the static factory
        /// method.
        /// </summary>
        private DateAccess()
        {
        }
        /// <summary>
        /// 创建数据访问层对象实例
        /// </summary>
        /// <returns></returns>
        public static IDAL.IDataAccess CreateDataAccessFactory()
        {
            string ClassNamespace = "";
            // Only these two setting values map to a class name; any other value leaves
            // ClassNamespace empty.
            if (path == "AccessDAL")
            {
                ClassNamespace = path + ".Access";   
            }
            else if (path == "SQLServerDAL")
            {
                ClassNamespace = path + ".SqlDB";   
            }
            // The setting serves as both the assembly name and the class prefix, so SQLServerDAL
            // loads assembly SQLServerDAL and creates SQLServerDAL.SqlDB.
            return (IDAL.IDataAccess)Assembly.Load(path).CreateInstance(ClassNamespace); 
        }
    }
}
