/*
 * Static helpers: a shared base DateTime, and two overloads that append an error entry to
 * LogErr.ini in the application's startup folder. The first is an extension method on Exception
 * that writes the time, method name, exception type, message, stack trace and the content being
 * executed. The second writes only the time and a content string. Both open the file in append
 * mode, which creates it if it does not exist, and write each entry between two separator lines.
 */
using System;

namespace CardReaderManageModel
{
    public static class ToolsHelper
    {
        /// <summary>
        /// Static and writable, so any code can reassign it, and every later reader sees the new
        /// value.
        /// </summary>
        public static DateTime DateComputer = new DateTime(1900, 1, 1);


        /// <summary>
        /// 异常日志记录
        /// </summary>
        /// <param name="errors">异常信息</param>
        /// <param name="methodName">执行方法名称</param>
        /// <param name="logDate">记录异常时间</param>
        /// <param name="setContent">执行方法内容</param>
        public static void ErorrLogSet(this Exception errors, string methodName, DateTime logDate, string setContent)
        {
            //获取异常记录文件的路径
            string logDir = System.Windows.Forms.Application.StartupPath + "\\LogErr.ini";
            //创建记录数据流
            using (System.IO.StreamWriter writerStream = new System.IO.StreamWriter(logDir, true))
            {
                //记录数据流内容
                string log = string.Format("出现应用程序未处理异常：{0}\r\n 异常位置：{1}\r\n异常类型：{2}\r\n异常消息：{3}\r\n异常信息：{4}\r\n执行内容:{5}\r\n", logDate.ToString(), methodName, errors.GetType().Name, errors.Message, errors.StackTrace,setContent);
                // By this point the format call has already read errors, so a null exception
                // throws before anything is written. Each WriteLine adds its own line break after
                // the embedded one, so every separator is followed by a blank line.
                writerStream.WriteLine("=========================================================\r\n");   //记录异常日志记录之前的结束符号  
                // There is no try/catch here, so if the file is locked or the folder cannot be
                // written, the I/O exception escapes to the caller.
                writerStream.WriteLine(log);  //记录异常日志
                writerStream.WriteLine("=========================================================\r\n");                        //记录异常日志记录之后的结束符号 
                writerStream.Close();  //关闭数据流
            }
        }

        /// <summary>
        /// 异常日志记录
        /// </summary>
        /// <param name="logDate">记录异常时间</param>
        /// <param name="setContent">执行方法内容</param>
        public static void ErorrLogSet(DateTime logDate, string setContent)
        {
            //获取异常记录文件的路径
            string logDir = System.Windows.Forms.Application.StartupPath + "\\LogErr.ini";
            //创建记录数据流
            using (System.IO.StreamWriter writerStream = new System.IO.StreamWriter(logDir, true))
            {
                //记录数据流内容
                string log = string.Format("出现应用程序未处理异常：{0}\r\n 异常内容:{1}\r\n", logDate.ToString(), setContent);
                // logDate.ToString() uses the current culture, so the time text in the file
                // follows the machine's regional settings.
                writerStream.WriteLine("=========================================================\r\n");   //记录异常日志记录之前的结束符号  
                writerStream.WriteLine(log);  //记录异常日志
                writerStream.WriteLine("=========================================================\r\n");                        //记录异常日志记录之后的结束符号 
                writerStream.Close();  //关闭数据流
            }
        }
    }
}
