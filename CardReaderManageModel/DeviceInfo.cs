/*
 * Declares an empty class with no access modifier, so it is internal.
 */
namespace CardReaderManageModel
{
    class DeviceInfo
    {
    }
}
