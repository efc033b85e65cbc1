using System.Windows.Forms;

namespace CardReaderManageForm
{
    /// <summary>
    /// Handler signature for the picture box event data (MyPanelMouseEnter, which MyPictureBox
    /// raises). The name is kept as it is because other code refers to it.
    /// </summary>
    public delegate void pictureBoxEventHander(object sender, MyPanelMouseEnter e);

    public delegate void MyPanelEventHander(object sender, MyPanelMouseEnter e);

    public delegate void MyPanelMouseMoveHander(object sender, MyPanelMouseMoveEnter e);

    /// <summary>
    /// Handler signature for the header checkbox events of a grid, using
    /// datagridviewCheckboxHeaderEventArgs.
    /// </summary>
    public delegate void datagridviewcheckboxHeaderEventHander(object sender, datagridviewCheckboxHeaderEventArgs e);
}
