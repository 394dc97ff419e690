/*
 * Declares ProcessCompletedHandler, a callback signature that receives only a message string.
 */
namespace ZENVONO.SECURITYLIB
{
    public delegate void ProcessCompletedHandler(string Message);
}
