/*
 * Declares an empty class whose only member is a parameterless constructor.
 */
namespace ZENVONO.DATALIB
{
    public class clsDataRowHandler
    {
        public clsDataRowHandler() { }
    }
}
