/*
 * Keeps an undo/redo history of values by serializing each stored value with BinaryFormatter into
 * its own temp file and moving the file paths between two stacks. Store writes a value and pushes
 * its path onto the undo stack. Undo and Redo each move the top path to the other stack, then
 * deserialize that file into the public newObjValue field, which the caller reads after a true
 * return. Every path is also kept in a list, so ClearMembers can delete all the temp files
 * whichever stack holds them.
 */
using System;
using System.Collections;
using System.IO;
using System.Runtime.Serialization.Formatters.Binary;
using System.Runtime.Serialization;

namespace Zenvono.QG
{
    public class ModificationHistory
    {
        private const string MSG_TITLE = "ModHistory";
        
        /// <summary>
        /// Paths that Undo has moved off the undo stack; Redo moves them back.
        /// </summary>
        private Stack redoStack;
        /// <summary>
        /// Paths pushed by Store and by Redo; the top entry is the latest one.
        /// </summary>
        private Stack undoStack;
        /// <summary>
        /// Every temp file path Store has listed, kept apart from the stacks so the files can still
        /// be deleted after both stacks are cleared.
        /// </summary>
        private ArrayList array1D;
        private object objParent;
        private Misc classMisc;
        /// <summary>
        /// Result of the last successful Undo or Redo; unchanged when the stack was empty or
        /// deserialization threw.
        /// </summary>
        public object newObjValue;

        #region "Initialization"

        public ModificationHistory(object parent)
        {
            redoStack = new Stack();
            undoStack = new Stack();
            objParent = parent;
            classMisc = new Misc();

            array1D = new ArrayList();
        }

        #endregion

        #region "Properties"
                
        /// <summary>
        /// True while at least one stored path is on the undo stack.
        /// </summary>
        public bool CanUndo
        {
            get
            {
                if (undoStack.Count <= 0)
                {
                    return false;
                }

                return true;
            }
        }

        public bool CanRedo
        {
            get
            {
                if (redoStack.Count <= 0)
                {
                    return false;
                }

                return true;
            }
        }

        public object ObjParent
        {
            get { return objParent; }
            set { objParent = value; }
        }

        #endregion

        #region "Member Functions"

        private PropertyValue GetLastPropertyUndoValue()
        {
            PropertyValue objPropertyValue = null;

            try
            {
                if (undoStack.Count > 0)
                {
                    objPropertyValue = (PropertyValue)undoStack.Pop();
                }
                else
                {
                    return null;
                }

                return objPropertyValue;
            }
            catch (Exception Ex)
            {
                classMisc.displayMessage(Ex.Message, MSG_TITLE + ":GetLastPropertyUndoValue()", true, true);
                return null;
            }
        }

        private PropertyValue GetLastPropertyRedoValue()
        {
            PropertyValue objPropertyValue = null;

            try
            {
                if (redoStack.Count > 0)
                {
                    objPropertyValue = (PropertyValue)redoStack.Pop();
                }
                else
                {
                    return null;
                }

                return objPropertyValue;
            }
            catch (Exception Ex)
            {
                classMisc.displayMessage(Ex.Message, MSG_TITLE + ":GetLastPropertyRedoValue()", true, true);
                return null;
            }
        }

        /// <summary>
        /// The value must be serializable by BinaryFormatter; if Serialize throws, the message is
        /// shown and the path is neither pushed nor listed.
        /// </summary>
        public void Store(string propName, object propVal)
        {
            FileStream fs1 = null;

            try
            {
                //First create the file to persist the object state
                string strFilePath = Path.GetTempFileName();
                // GetTempFileName has already created an empty file, so it is opened with
                // FileMode.Open rather than created.
                fs1 = new FileStream(strFilePath, FileMode.Open);

                BinaryFormatter binFmt = new BinaryFormatter(null, new StreamingContext(StreamingContextStates.File));
                binFmt.Serialize(fs1, propVal);
                // Only the path goes on the stack; Undo or Redo reads the value back from disk.
                undoStack.Push(strFilePath);

                //Save it to an array in case we need to remove it
                array1D.Add(strFilePath);
            }
            catch (Exception Ex)
            {
                classMisc.displayMessage(Ex.Message, MSG_TITLE + ":Store()", true, true);
            }
            finally
            {
                if (fs1 != null)
                {
                    fs1.Close();
                }
            }
        }
                
        /// <summary>
        /// Example: after Store(a) then Store(b), Undo yields b and leaves a on the undo stack with
        /// b on the redo stack. Returns true when the undo stack is empty as well, and then nothing
        /// moves; returns false only if opening or deserializing throws.
        /// </summary>
        public bool Undo()
        {
            string strPropName = string.Empty;
            FileStream fs1 = null;
            FileStream fs2 = null;
            try
            {
                if (undoStack.Count > 0)
                {
                    object objNewObj = undoStack.Pop();
                    // The path moves before its file is read, so after a failed read it still sits
                    // on the redo stack.
                    redoStack.Push((string)objNewObj);

                    fs2 = new FileStream((string)objNewObj, FileMode.Open);

                    BinaryFormatter binFmt = new BinaryFormatter(null, new StreamingContext(StreamingContextStates.File));
                    newObjValue = binFmt.Deserialize(fs2);
                    
                }
            }
            catch (Exception Ex)
            {
                classMisc.displayMessage(Ex.Message, MSG_TITLE + ":Undo()", true, true);
                return false;
            }
            finally
            {
                if (fs1 != null)
                {
                    fs1.Close();
                }
                if (fs2 != null)
                {
                    fs2.Close();
                }
            }

            return true;
        }

        /// <summary>
        /// Mirror of Undo. It deserializes the same file it moves back, so a Redo straight after an
        /// Undo yields the value that the Undo produced; true is also returned when there is
        /// nothing to redo.
        /// </summary>
        public bool Redo()
        {
            string strPropName = string.Empty;
            FileStream fs1 = null;
            FileStream fs2 = null;
            try
            {
                if (redoStack.Count > 0)
                {
                    object objNewObj = redoStack.Pop();
                    undoStack.Push((string)objNewObj);


                    fs2 = new FileStream((string)objNewObj, FileMode.Open);

                    BinaryFormatter binFmt = new BinaryFormatter(null, new StreamingContext(StreamingContextStates.File));
                    newObjValue = binFmt.Deserialize(fs2);
                }
            }
            catch (Exception Ex)
            {
                classMisc.displayMessage(Ex.Message, MSG_TITLE + ":Redo()", true, true);
                return false;
            }
            finally
            {
                if (fs1 != null)
                {
                    fs1.Close();
                }
                if (fs2 != null)
                {
                    fs2.Close();
                }
            }
            return true;
        }

        /// <summary>
        /// Both stacks are emptied before the files are deleted, leaving CanUndo and CanRedo false
        /// and no stacked path pointing at a removed file.
        /// </summary>
        public void ClearMembers()
        {
            undoStack.Clear();
            redoStack.Clear();

            //Delete all the unnecessary temp files
            ClearTempFiles();
        }

        /// <summary>
        /// Deletes each listed file that still exists and skips missing ones, then empties the list
        /// and releases its capacity. An exception from File.Delete ends the loop and leaves the
        /// whole list intact, including files not yet reached.
        /// </summary>
        private void ClearTempFiles()
        {
            string strTempFile = string.Empty;
            try
            {
                System.Collections.IEnumerator enumerator = array1D.GetEnumerator();

                while (enumerator.MoveNext())
                {
                    strTempFile = enumerator.Current.ToString();
                    if (File.Exists(strTempFile))
                    {
                        File.Delete(strTempFile);
                    }
                }
                array1D.Clear();
                array1D.TrimToSize();
            }
            catch (Exception Ex)
            {
                classMisc.displayMessage(Ex.Message, MSG_TITLE + ":Redo()", true, true);
            }
        }

        #endregion
    }
}
