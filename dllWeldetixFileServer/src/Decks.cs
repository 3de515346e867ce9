using System;

namespace dllWeldetixFileServer
{
    /// <summary>
    /// Classe que reproduz os segmentos de carga
    /// para serem carregados dentro de um furo
    /// </summary>
    [Serializable]
    public class Decks
    {
        /// <summary>
        /// Se é o primeiro furo 
        /// caso seja o primeiro furo
        /// ele deve ser carregado com plugs
        /// </summary>
        private Boolean isFirstHole;

        /// <summary>
        /// When true, the hole is expected to be charged with plugs.
        /// </summary>
        public Boolean IsFirstHole
        {
            get { return isFirstHole; }
            set { isFirstHole = value; }
        }

        /// <summary>
        /// comprimento total do furo
        /// </summary>
        private Double length;

        /// <summary>
        /// The full hole length, including the stemming.
        /// </summary>
        public double Length
        {
            get { return length; }
            set { length = value; }
        }

        /// <summary>
        /// Comprimento total de tampão
        /// </summary>
        private Double stemming;

        /// <summary>
        /// The total stemming length. It should not exceed Length, but no check here enforces that.
        /// </summary>
        public double Stemming
        {
            get { return stemming; }
            set { stemming = value; }
        }

        /// <summary>
        /// posição no furo... 
        /// Onde o explosivo da regra do segmento em questão
        /// será carregado
        /// </summary>
        private Int32 deckPosition;

        /// <summary>
        /// The deck slot, counted from the top, where this segment's rule explosive goes.
        /// </summary>
        public int DeckPosition
        {
            get { return deckPosition; }
            set { deckPosition = value; }
        }


        /// <summary>
        /// Detonador inHole
        /// utilizado no primeiro decks da carga em um furo
        /// </summary>
        private Detonator inholeDetonator;

        /// <summary>
        /// This is set only on the first deck of a hole's charge. It can be null on the others.
        /// </summary>
        public Detonator InholeDetonator
        {
            get { return inholeDetonator; }
            set { inholeDetonator = value; }
        }

    }
}
