using System;


namespace dllWeldetixFileServer
{
    /// <summary>
    /// Classe que inter relaciona dois Furos
    /// </summary>
    [Serializable]
    public class Connection
    {
        /// <summary>
        /// Numero do primeiro furo
        /// </summary>
        private Int32 borehole1Number;

        /// <summary>
        /// Borehole1Number and Borehole2Number are hole numbers, not list indices. Nothing here
        /// stops both from naming the same hole.
        /// </summary>
        public int Borehole1Number
        {
            get { return borehole1Number; }
            set { borehole1Number = value; }
        }
        /// <summary>
        /// Numero do segundo furo
        /// </summary>
        private Int32 borehole2Number;

        public int Borehole2Number
        {
            get { return borehole2Number; }
            set { borehole2Number = value; }
        }

        /// <summary>
        /// Detonador a ser usado na Conexao
        /// </summary>
        private Detonator detonator = new Detonator();

        /// <summary>
        /// The field starts with a new Detonator, so a fresh connection is never null here. It can
        /// still become null if null is assigned.
        /// </summary>
        public Detonator Detonator
        {
            get { return detonator; }
            set { detonator = value; }
        }
    }
}
