using System;
using System.Collections.Generic;

namespace WinFormsGraphicsDevice.Class.WebServices.WebPHP
{
    /// <summary>
    /// The two electronic drag-flow lists of the blast (dragConnectionScheme).
    /// </summary>
    public class AuxDragConnectionScheme
    {
        public List<Controles.auxDragFlow> ListAuxDragFlow;
        public List<Controles.auxDragFlow> ListAuxDragFlow2;
    }
}
