using Calvobex.GoogleMap.JavaScript;
using System.Collections.Generic;

namespace Calvobex.GoogleMap.Data
{
    public class MultiPoint : Geometry
    {
        private List<Point> _points;

        public List<Point> Points { get => this._points; private set => this._points = value; }

        public MultiPoint(List<Point> points) : base(EGeometryType.MultiPoint)
        {
            this.Points = points;
        }

        /// <summary>
        /// Text equal to EmptyCodes.NULL leaves Points empty; otherwise the text is split at the
        /// DEPTH separator.
        /// </summary>
        internal MultiPoint(string text, uint DEPTH) : base(EGeometryType.MultiPoint)
        {
            string[] _strs;
            string str;
            this.Points = new List<Point>();
            if (text == EmptyCodes.NULL)
            {
                return;
            }

            str = DEPTH.Dement();            
            _strs = text.Splement(str);
        
            int i = 0;
            while (i < _strs.Length)
            {
                string s;
                s = _strs[i];            
                this.Points.Add(new Point(s));
                // Stepping by 2 reads only the pieces at even indices, so five pieces give three
                // points, from 0, 2 and 4.
                i += 2;
            }
        }

        public override void Clear()
        {
          
        }

        internal override object ToObject()
        {
            object obj = null;
            return obj;
        }

    }
}
