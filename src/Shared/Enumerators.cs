namespace Shared
{
    public class Enumerators
    {
        public class MessagesDialog
        {
            /// <summary>
            /// Each value indexes a row of MessageMappColumn.
            /// </summary>
            public enum MessageType
            {
                NumberGenerator_Template_with_deleted_numbers = 0,
                YesNoCancel = 1
            }

            /// <summary>
            /// [type, 0] is the NGEN_MESSAGE_SETTING column that keeps the "don't show again"
            /// choice, [type, 1] the question shown in frmMappMessage.
            /// </summary>
            public static string[,] MessageMappColumn = new string[,]
            {
                { "DELETED_NUMBERS_MSG", "This template has deleted numbers. Do you want to reuse one of them?" },
                { "DELETED_NUMBERS_SWITCH_MSG", "The selected template has deleted numbers. Do you want to see them?" }
            };
        }
    }
}
