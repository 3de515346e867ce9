namespace WinFormsGraphicsDevice.Class.Elements_Class
{
    public class vibrationData
    {
        public double x, y, latitude,longitude,lon,vert,tran,sum,distance,charge;
        public string labelName = "";
        public string blastName = "";
        public string createdBy = "";
        //novas variáveis, adicionadas para integrar com a forma de calculo de Ppv.
        public int useValuBasedG = 0;
        public double acceleration = -1, frequency = 5, fk = 1.75, v1 = 12;
    }

}
