namespace CardReaderManageForm
{
    /// <summary>
    /// 系统语言：与更新程序共用同一实现（AccessControllerUpdate.exe 中的 LanguageSet）
    /// </summary>
    public class LanguageSet : AccessControllerUpdateForm.LanguageSet { }
}
