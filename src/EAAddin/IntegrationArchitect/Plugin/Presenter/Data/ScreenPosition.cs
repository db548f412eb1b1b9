/*
 * Plain data holder that pairs a ScreenPositionTypes value, a screen point and an element id, each
 * exposed as a read-write property without checks; the parameterless constructor leaves all three
 * at their defaults.
 */
using System;
using System.Drawing;

namespace SELDAZO.EAAddin.IntegrationArchitect.Plugin.Presenter.Data
{
    public class ScreenPosition
    {
        private ScreenPositionTypes type;
	    public ScreenPositionTypes Type
	    {
		    get { return type;}
		    set { type = value;}
	    }
        private Point position;
	    public Point Position
	    {
		    get { return position;}
		    set { position = value;}
	    }
        private int elementID;
	    public int ElementId
	    {
		    get { return elementID;}
		    set { elementID = value;}
	    }

        public ScreenPosition()
        {
        }
    }
}
