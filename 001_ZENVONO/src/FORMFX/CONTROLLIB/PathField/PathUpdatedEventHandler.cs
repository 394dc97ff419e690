/*
 * Declares PathUpdatedEventHandler, a handler signature taking a sender and plain EventArgs.
 */
namespace ZENVONO.FORMFX.CONTROLLIB.PathField
{
    public delegate void PathUpdatedEventHandler(object sender, System.EventArgs e);
}
