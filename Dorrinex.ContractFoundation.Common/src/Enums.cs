/*
 * Declares two enums, one of comparison operators and one of database states.
 */
namespace Dorrinex.ContractFoundation.Common
{
    public enum CompareOperator
    {
        /// <summary>
        /// Numbering starts at 1, so default(CompareOperator) names no member.
        /// </summary>
        Exists = 1,
        ExistsNot = 2,
        Equal = 3,
        Unequal = 4,
        LargerThan = 5,
        SmallerThan = 6,
        Between = 7,
        RegEx = 8,
    }

    public enum DatabaseStatus
    {
        /// <summary>
        /// Online is zero, so an unset DatabaseStatus reads as Online; the later members follow as
        /// 1 to 7.
        /// </summary>
        Online = 0,
        Maintenance,
        Deleted,
        Disconnected,
        CreationRequested,
        CreationPending,
        Created,
        NotPrepared,
    }
}
