/*
 * Wraps one building entry of an MXF document and hands out wrappers for the walls and roof
 * surfaces added to it, passing along the document where new items must be registered.
 */
using System;
using RenviNix.MXF;
using System.Runtime.InteropServices;

namespace MXFLibraryWrapper
{
    [Guid("132CB785-8CC6-4ec8-B660-AAC8D4B9E205")]
    public class MXFBuilding : I_MXFBuilding
    {
        #region Private Member Variables

        private RenviNix.MXF.Building building_;
        private Document document_;

        #endregion


        #region Constructors, Destructors, Operators

        /// <summary>
        /// Each construction appends a new entry to the document's Buildings, so every wrapper
        /// stands for a distinct building.
        /// </summary>
        public MXFBuilding(Document _document)
        {
            document_ = _document;
            building_ = _document.Buildings.CreateItem();
        }
        #endregion


        #region I_MXFBuilding Members

        public void set_description(string _name, string _job_name)
        {
            building_.Name = _name;
            building_.JobName = _job_name;
        }

        public void add_wall(out I_MXFWall _wall)
        {
            // Two items are made per call: an entry in this building's Walls and a wall in the
            // document's Walls, which MXFWall then links.
            _wall = new MXFWall(document_, building_.Walls.CreateItem(), document_.Walls.CreateItem());
        }

        public void add_surface(out I_MXFSurface _surface)
        {
            // Surfaces are created in the building's Roofs collection.
            _surface = new MXFSurface(building_.Roofs.CreateItem());
        }

        #endregion
    }
}
