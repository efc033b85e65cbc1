/*
 * Exposes the running assembly's version number as text, read afresh on every access.
 */
using System.Reflection;

namespace CardReaderManageForm
{
    /// <summary>
    /// 程序版本信息
    /// </summary>
    public class AutoInfoSet
    {
        public static string AssemblyVersion
        {
            get { return Assembly.GetExecutingAssembly().GetName().Version.ToString(); }
        }
    }
}
