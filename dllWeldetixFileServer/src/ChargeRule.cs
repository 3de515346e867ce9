using System;

namespace dllWeldetixFileServer
{
    /// <summary>
    /// Regras de Carregamento para cada furo
    /// </summary>
    [Serializable]
    public class ChargeRule
    {
        /// <summary>
        /// Código da Regra
        /// </summary>
        private Int32 code;

        /// <summary>
        /// The class is [Serializable], so binary serialization stores its private fields by name.
        /// Renaming a field can stop previously saved rules from loading.
        /// </summary>
        public int Code
        {
            get { return code; }
            set { code = value; }
        }

        /// <summary>
        /// Ordem dos segmentos carregados de cima para baixo
        /// </summary>
        private Int32 deckPosition;

        /// <summary>
        /// Decks are counted from the top of the hole downward. This value says which deck the rule
        /// charges.
        /// </summary>
        public int DeckPosition
        {
            get { return deckPosition; }
            set { deckPosition = value; }
        }

        /// <summary>
        /// Nome da Regra 
        /// </summary>
        private String ruleName;

        public String RuleName
        {
            get { return ruleName; }
            set { ruleName = value; }
        }

        /// <summary>
        /// Quantidade em massa ou comprimento .. dependendo
        /// da opção que esta em use metters
        /// </summary>
        private Double qty;

        /// <summary>
        /// The unit depends on UseMeters. When it is true this is a length in meters; otherwise it
        /// is a mass of explosive.
        /// </summary>
        public double Qty
        {
            get { return qty; }
            set { qty = value; }
        }

        /// <summary>
        /// Se ativo a opção de medição em metros
        /// estará em com a opção de carregar com exp.
        /// </summary>
        private Boolean useMeters;

        /// <summary>
        /// This switches how Qty is read: as a charged length when true, or as a mass when false.
        /// </summary>
        public bool UseMeters
        {
            get { return useMeters; }
            set { useMeters = value; }
        }

        /// <summary>
        /// Explosivo usado na regra
        /// </summary>
        private Explosive explosive;

        public Explosive Explosive
        {
            get { return explosive; }
            set { explosive = value; }
        }

    }
}
