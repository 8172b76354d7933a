/*
 * Shows a message box whose icon and default caption follow the message type: OK is information,
 * ERROR and ErrorOK are errors. Every box has one OK button.
 */
using System.Windows.Forms;

namespace ShowLib
{
    /// <summary>
    /// 提示类型
    /// </summary>
    public enum MessageTypeEnum
    {
        ERROR,
        OK,
        ErrorOK
    }

    public class MsgBox
    {
        /// <summary>
        /// 以类型的默认标题显示提示
        /// </summary>
        public static DialogResult ShowMessage(string message, MessageTypeEnum messageType)
        {
            return ShowMessage(message, messageType == MessageTypeEnum.OK ? "提示" : "错误提示：", messageType);
        }

        /// <summary>
        /// 显示带标题的提示，图标随类型
        /// </summary>
        public static DialogResult ShowMessage(string message, string caption, MessageTypeEnum messageType)
        {
            MessageBoxIcon icon = messageType == MessageTypeEnum.OK ? MessageBoxIcon.Information : MessageBoxIcon.Error;
            return MessageBox.Show(message, caption, MessageBoxButtons.OK, icon);
        }
    }
}
