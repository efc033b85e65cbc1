using System.Windows.Forms;
using CardReaderManageBLL;
using CardReaderManageForm.Properties;
using CardReaderManageModel;
using CommonUtility;

namespace CardReaderManageForm
{
    public partial class AttendanceDetailForm : Form
    {
        /// <summary>
        /// Maps an attendance-exception code to its display name in the current language. Only
        /// codes 1 to 10 are recognized; any other value, including 0 or a negative code, returns
        /// an empty string rather than throwing.
        /// </summary>
        private string GetAtName(int AtID)
        {
            // Starts empty so unmatched codes fall through to an empty name.
            string AtName = string.Empty;
            switch (AtID)
            {
                case 1:
                    AtName = LanguageSet.GetLanName("PublicLeave");
                    break;
                case 2:
                    AtName = LanguageSet.GetLanName("Absence");
                    break;
                case 3:
                    AtName = LanguageSet.GetLanName("Travel");
                    break;
                case 4:
                    AtName = LanguageSet.GetLanName("OverTime");
                    break;
                case 5:
                    AtName = LanguageSet.GetLanName("SickLeave");
                    break;
                case 6:
                    AtName = LanguageSet.GetLanName("InjuresLeave");
                    break;
                case 7:
                    // The key spelling here, with a lowercase "leave", must match the language
                    // resource entry exactly.
                    AtName = LanguageSet.GetLanName("Marriageleave");
                    break;
                case 8:
                    AtName = LanguageSet.GetLanName("FuneralLeave");
                    break;
                case 9:
                    AtName = LanguageSet.GetLanName("MaternityLeave");
                    break;
                case 10:
                    AtName = LanguageSet.GetLanName("AnnualLeave");
                    break;
            }
            return AtName;
        }
    }
}
