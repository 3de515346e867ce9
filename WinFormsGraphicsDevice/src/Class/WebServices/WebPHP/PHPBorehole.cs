using System;
using System.Collections.Generic;

namespace WinFormsGraphicsDevice.Class.WebServices.WebPHP
{
    /// <summary>
    /// One hole of a blast on the PHP server, with the short field names the upload writes.
    /// De, DeA and ED hold the decks, auxiliary decks and extra detonators as JSON; IdBo is the
    /// server's id of a hole sent back by the update-holes call (-1 for a packed hole).
    /// </summary>
    public class PHPBorehole
    {
        public float An;
        public float Az;
        public float Bu;
        public float Di;
        public float Le;
        public float PBX;
        public float PBY;
        public float PBZ;
        public float PSX;
        public float PSY;
        public float PSZ;
        public float PX;
        public float PY;
        public float PZ;
        public float Sp;
        public float St;
        public float Sd;
        public float WC;
        public int BId;
        public int BN;
        public int Ch;
        public int WCP;
        public int CR;
        public int El;
        public int Fi;
        public int Id;
        public int IdBo;
        public int Nu;
        public int RN;
        public int UBP;
        public int USP;
        public int DT;
        public int ChC;
        public int ChG;
        public int Red;
        public int IC;
        public int CB;
        public double TE;
        public double TEB;
        public double TEC;
        public double BA;
        public double CF;
        public double DiP;
        public double Vo;
        public string Co;
        public string La;
        public string La2;
        public string Ty;
        public string DN;
        public string BD;
        public string EaQ;
        public string Pr;
        public string De;
        public string DeA;
        public string ED;
        public string DiN;
        public string GId;
        public string ICE;
        public string STy;
        public string InCh;
        public string Po;
        public string DP;
        public string CD;
    }
}
