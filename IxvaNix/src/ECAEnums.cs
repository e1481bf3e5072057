namespace IxvaNix
{

    /// <summary>
    /// Holds enums shared by the upload data code.
    /// </summary>
    internal class ECAEnums
    {
        /// <summary>
        /// The numbering starts at 1, so a value of 0 matches no state.
        /// </summary>
        public enum ConfirmState
        {
            /// <summary>
            /// 未确认
            /// </summary>
            UnConfirm = 1,
            /// <summary>
            /// 需要确认(有填报的问题)
            /// </summary>
            NeedConfirm = 2,
            /// <summary>
            /// 已确认
            /// </summary>
            Confirmed = 3
        }
    }
}
