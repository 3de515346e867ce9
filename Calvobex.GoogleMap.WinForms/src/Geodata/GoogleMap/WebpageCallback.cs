namespace Calvobex.GoogleMap
{
    public partial class WebpageCallback
    {

        private void PushThirdSample(dynamic JA)
        {
            Map a = map;
            a.RaiseMouseMove((double)JA.X, (double)JA.Y, (double)JA.Lat, (double)JA.Lng);
        }
        private void PushFirstSample(dynamic JA)
        {
            Map a = map;
            a.RaiseMouseDown((double)JA.X, (double)JA.Y, (double)JA.Lat, (double)JA.Lng);
        }
        private void PushSecondSample(dynamic JA)
        {
            Map a = map;
            a.RaiseMouseUp((double)JA.X, (double)JA.Y, (double)JA.Lat, (double)JA.Lng);
        }
    }
}
