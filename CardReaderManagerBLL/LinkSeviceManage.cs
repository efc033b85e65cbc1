/*
 * Opens or tests a database link through CardReaderManageDAL.LinkServer, and builds a fresh
 * database from a script kept beside the executable. ExecuteSqlFile turns that script into one
 * block of text with its go separators removed. It then hands the block, with two fixed setup
 * scripts, to LinkServer.ExecuteCommand.
 */
using System.Text;
using CardReaderManageDAL;
using System.Windows.Forms;
using System.IO;

using System.Data.SqlClient;
using System.Data.OleDb;

namespace CardReaderManagerBLL
{
    /// <summary>
    /// 服务器连接管理
    /// </summary>
    public class LinkSeviceManage
    {

        public static void Linkserver(string constring, string linktype)
        {
            // The new LinkServer instance is not kept, so any effect of linking comes from its
            // constructor alone.
            new CardReaderManageDAL.LinkServer(constring,linktype);
        }
        /// <summary>
        /// 判断连接字符串是否连接成功
        /// </summary>
        /// <returns>true/false</returns>
        public static bool GetConction()
        {
           return CardReaderManageDAL.LinkServer.GetConction();
        }

        /// <summary>
        /// 测试指定连接字符串是否连接成功
        /// </summary>
        /// <param name="constring">连接字符串</param>
        /// <param name="linktype">0:sql 1:ole</param>
        /// <param name="message">false:连接失败的错误信息</param>
        /// <returns>ture/false</returns>
        public static bool GetConction(string constring, string linktype, ref string message)
        {
            return CardReaderManageDAL.LinkServer.GetConction(constring, linktype, ref message);
        }



        /// <summary>
        /// 创建一个数据库文件
        /// </summary>
        /// <param name="ConnectString"></param>
        /// <returns></returns>
        public static bool ExecuteSqlFile(string ConnectString,ref string message)
        {
            // The script must sit in the application's startup folder; if it is absent the method
            // returns false without setting message.
            string path = Application.StartupPath + "\\CreatedataBase.sql";

           if (!(File.Exists(path)))
           {
               return false;
           }

            // Switches to master, drops any existing database with this name and creates it again,
            // then drops p_killspid if it already exists.
            string sql1 = "use master \r\n if exists(select * from sysdatabases where name='ZSAsscess')" +
                 "\r\nbegin\r\ndrop database ZSAsscess \r\n end\r\n create database ZSAsscess \r\nif exists(select * from sysobjects where xtype='p' and name='p_killspid')\r\nbegin\r\ndrop proc p_killspid \r\n end\r\n";
            // Defines p_killspid, which walks the sessions in sysprocesses attached to the named
            // database and runs kill for each. It is a separate string because SQL Server needs
            // CREATE PROC to begin its own batch.
            string proc = "create proc p_killspid \r\n  @dbname sysname \r\n as \r\n declare @s nvarchar(1000) \r\n declare tb cursor local for select s='kill '+cast(spid as varchar) from master..sysprocesses where dbid=db_id(@dbname) \r\n open tb fetch next from tb into @s \r\n while @@fetch_status=0 \r\n begin \r\n exec(@s) fetch next from tb into @s  \r\n end  \r\n close tb \r\n deallocate tb";


            //创建一个StreamReader的对象加载.sql文件的内  
            StreamReader file = new StreamReader(path, Encoding.Default);
            //ADO.NET不支持GO命令，因此不能用ExecuteNonQuery()命令执行的方式  
            //为了解决这个问题，我们就可以一行一行的来读取.sql文件   
            string strLine = "";
            string strLine2 = "";

            while (file.Peek() > -1)
            {
                // Only a line exactly equal to lowercase go is dropped; GO, Go, or go with
                // surrounding spaces stays in the script text.
                strLine2 = file.ReadLine();
                //判断是否为空白行，如果是则加入换行符 
                if (strLine2 == "")
                {
                    // A blank line gets this newline plus the one added below, so it becomes two
                    // line breaks in the output.
                    strLine += "\r\n";
                }
                //判断语句是否为GO命令  
                if (strLine2 != "go")
                {
                    //如果不是GO命令，加入该行  
                    strLine += strLine2;
                    //加入换行符  
                    strLine += "\r\n";
                }
            }
            file.Close();
           
            return CardReaderManageDAL.LinkServer.ExecuteCommand(strLine, sql1, proc, ConnectString, ref message); ;//执行命令  
        }
    }
}
