/*
 * Bundles two ArrayLists and two Hashtables as public fields, each created empty with the object,
 * so callers can add to them at once.
 */
using System.Collections;

namespace ZENVONO.CONFIGLIB
{
   public class clsConfigManifold
    {
       public ArrayList arFolders = new ArrayList();
        public Hashtable hshFileWatch = new Hashtable();
        public ArrayList arPOSInstances = new ArrayList();
        public Hashtable hshPOSInstances= new Hashtable();
      
       public clsConfigManifold()
        {
        
        }
    }
}
