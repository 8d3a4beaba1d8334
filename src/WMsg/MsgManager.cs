using System;
using System.Resources;

namespace WMsg
{
    /// <summary>
    /// Message texts by id ("M_119"...), read from Messages.resx, which is embedded as
    /// NumberGenerator.Messages.resources.
    /// </summary>
    public static class MsgManager
    {
        private static readonly ResourceManager oResources = new ResourceManager("NumberGenerator.Messages", typeof(MsgManager).Assembly);

        /// <summary>
        /// The text of the message id; an unknown id comes back as itself, so the user still sees
        /// which message was meant.
        /// </summary>
        public static string GetMessage(string sMessageId)
        {
            string sText = null;
            try
            {
                sText = oResources.GetString(sMessageId);
            }
            catch (Exception)
            {
                sText = null;
            }
            return sText ?? sMessageId;
        }
    }
}
