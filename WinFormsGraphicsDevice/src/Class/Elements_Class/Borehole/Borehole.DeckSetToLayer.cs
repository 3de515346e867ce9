/*
 * Rebuilds a borehole's charge rule when the hole is tied to one or two terrain layers, turning
 * the part of the charge column that lies inside a layer into DECK entries. Each path copies the
 * rules whose Code equals chargeRuleCode from the shared Main.GetInstance().AllChargeRules. It
 * places deck boundaries by comparing the Z of the hole's layer crossings with the toe, Position
 * and the point after stemming. It then builds a new rule list under a fresh code and passes it
 * through selectListChargeRule into AllChargeRules. Finally the borehole takes that code, rules no
 * terrain borehole still references are pruned, and boreholeInfo is refreshed. A Qty is a length
 * when Metric is true and a percentage of Length minus stemming when it is false.
 */
using DevComponents.DotNetBar;
using Microsoft.Xna.Framework;
using Newtonsoft.Json;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Runtime.ConstrainedExecution;
using System.Windows.Forms;
using WinFormsGraphicsDevice.Class.General_Class;
using WinFormsGraphicsDevice.Class.TerrainClass;
using WinFormsGraphicsDevice.Controles;

namespace WinFormsGraphicsDevice.Class.Elements_Class.Borehole
{
    public partial class Borehole : IDisposable
    {
        /// <summary>
        /// The method has three paths: only layerFrom set; both set and equal; both set and
        /// different. With layerFrom null none runs and nothing changes. offSet moves deck edges in
        /// three ways: it is added to a deck that starts at the toe, subtracted from the space kept
        /// for charge below a band, and added on both sides of a band. Every exception in the body
        /// is caught and discarded. A failure part way therefore leaves whatever changes to
        /// AllChargeRules and ChargeRuleCode were already made.
        /// </summary>
        public void updateMyDeckSetToLayer(LayerConfiguration layerFrom, LayerConfiguration layerTo, double offSet,BoreholeInfo boreholeInfo)
        {
            try
            {
                // The toe is read once and used twice: as the lower bound in every crossing test
                // and as the base from which deck lengths are measured.
                Vector3 toe = getToePosition();
                //Solo se asigno el barreno a un nivel y hay que poner un deck. no existía antes deck
                if (layerFrom != null && layerTo == null)
                {
                    // Collects the rules of the current charge code through getCopy. When no rule
                    // has that code the list is empty, so the lists built below end up holding
                    // only the new deck.
                    List<ChargeRule> chargeLoad= !Main.GetInstance().AllChargeRules.Any(x => x.Code == chargeRuleCode)?new List<ChargeRule>(): Main.GetInstance().AllChargeRules.Where(x => x.Code == chargeRuleCode).Select(x => x.getCopy()).ToList();
                    // The fresh code is one above the largest existing Code, or 1 when
                    // AllChargeRules is empty; for example, codes 3, 7 and 4 give 8. It is
                    // computed before anything is added, so every rule built in this call shares
                    // it.
                    int newId= Main.GetInstance().AllChargeRules.Count>0? Main.GetInstance().AllChargeRules.Max(x => x.Code)+1:1;
                    // The Select sets Code to newId on each element it visits, and ToList makes it
                    // run now. The resulting list is not read again; the later lists are built
                    // from chargeLoad.
                    var newChargeLoad = chargeLoad.Select(x => { x.Code = newId; return x; }).ToList();
                    // deckLoad is the explosive sequence appended after a new deck. Filtering out
                    // entries named "DECK" keeps an earlier deck from being carried into the
                    // rebuilt rule.
                    var deckLoad = chargeLoad.Select(x => x.getCopy()).ToList();
                    deckLoad = deckLoad.Where(x => x.Explosive.ExplosiveName != "DECK").ToList();
                    // These are the points where the hole meets layerFrom. With none, this path
                    // adds no rule and leaves the code unchanged.
                    List<FindAltitud.boolPlusPosition> allIntersectionsLayerFrom = findAllIntersectionsWithLayer(layerFrom);
                    if (allIntersectionsLayerFrom.Count > 0)
                    {
                        // Sorting by Z descending puts the highest crossing first; for example,
                        // crossings at Z 12 and 5 give deckStart at 12.
                        allIntersectionsLayerFrom = allIntersectionsLayerFrom.OrderByDescending(x => x.position.Z).ToList();
                        Vector3 deckStart = allIntersectionsLayerFrom.First().position;
                        // If even the highest crossing lies below the toe, the layer never reaches
                        // the hole and the charge is left as it is.
                        if(deckStart.Z<toe.Z)
                        {
                            return;
                        }
                        // A crossing above the point after stemming means the whole charge column
                        // lies under the layer boundary, so the column is replaced by a single
                        // deck.
                        if(deckStart.Z>getPositionAfterStemming().Z)
                        {
                            // Metric false with Qty 100 is 100 percent of the column, using the
                            // 0.01 * (Length - stemming) factor the mixed case below applies. No
                            // explosive entry is kept with it.
                            ChargeRule newDeck = new ChargeRule()
                            {
                                Code = newId,
                                DeckNumber = 1,
                                IsFit = false,
                                Metric = false,
                                Qty = 100,
                                RuleName = "",
                                TotalKilosExplosive = 0,
                                Explosive = new Explosives()
                                {
                                    Density = 0,
                                    ExplosiveName = "DECK",
                                    TypeExplosive = Explosives.typeOfExplosive.bulk,
                                    Price = 0,
                                }
                            };
                            // This deck goes into AllChargeRules directly, without passing through
                            // selectListChargeRule as the partial-deck lists do.
                            Main.GetInstance().AllChargeRules.Add(newDeck);
                            // The borehole takes the new code before the prune, so the prune is
                            // tested against the reassigned code.
                            this.ChargeRuleCode = newId;
                            // Keeps only rules whose Code matches the chargeRuleCode of some
                            // borehole in the terrain's BoreholesList. The rules of the previous
                            // code drop out unless another hole still shares that code.
                            Main.GetInstance().AllChargeRules = Main.GetInstance().AllChargeRules.Where(x => Main.GetInstance().getTerrain().BoreholesList.Any(p => p.chargeRuleCode == x.Code)).ToList();
                            // boreholeInfo is refreshed only after both the rule list and the
                            // borehole's code have changed.
                            boreholeInfo.refreshWithNewChargeRule();
                            // Returning here keeps the partial-deck rule below from being added as
                            // well.
                            return;
                        }
                        // The deck runs from the toe up to the crossing and is extended by offSet,
                        // as a length. For example, a crossing 4 from the toe with offSet 0.5
                        // gives Qty 4.5. Vector3.Distance is the straight-line distance between
                        // the two points.
                        ChargeRule ChargeRuleNew = new ChargeRule()
                        {
                            Code = newId,
                            DeckNumber = 1,
                            IsFit = false,
                            Metric = true,
                            Qty = Vector3.Distance(deckStart, toe) + offSet,
                            RuleName = "",
                            TotalKilosExplosive = 0,
                            Explosive = new Explosives()
                            {
                                Density = 0,
                                ExplosiveName = "DECK",
                                TypeExplosive = Explosives.typeOfExplosive.bulk,
                                Price = 0,
                            }
                        };
                        // The deck goes first and the explosive sequence follows it. This list
                        // order is what selectListChargeRule receives.
                        List<ChargeRule> chargeLoadSending = new List<ChargeRule>();
                        chargeLoadSending.Add(ChargeRuleNew);
                        chargeLoadSending.AddRange(deckLoad);
                        // In this path the 0.01 filter runs after AddRange. It therefore removes
                        // any near-empty explosive entry as well as a near-zero deck.
                        chargeLoadSending= chargeLoadSending.Where(x => x.Qty > 0.01).ToList();
                        // The assembled list passes through selectListChargeRule, and only what
                        // that returns is added to the shared rules.
                        Main.GetInstance().AllChargeRules.AddRange(selectListChargeRule(chargeLoadSending));
                        this.ChargeRuleCode = newId;
                        Main.GetInstance().AllChargeRules = Main.GetInstance().AllChargeRules.Where(x => Main.GetInstance().getTerrain().BoreholesList.Any(p => p.chargeRuleCode == x.Code)).ToList();
                        boreholeInfo.refreshWithNewChargeRule();
                    }


                }
                if (layerFrom!=null && layerTo!=null)
                {
                    // With the same layer at both ends, the layer's own crossings decide the
                    // outcome. The hole may get a bottom deck, a whole-column deck or a band in
                    // the middle.
                    if(layerFrom==layerTo) //Si estan en le mismom nivelpor ejemplo arriba.
                    {
                        // This uses the same preparation as the single-layer path: copies of the
                        // current rules, a fresh code, the Code rewrite and a deck-free copy of
                        // the sequence.
                        var chargeLoad = Main.GetInstance().AllChargeRules.Any(x => x.Code== chargeRuleCode)?Main.GetInstance().AllChargeRules.Where(x => x.Code == chargeRuleCode).Select(x => x.getCopy()).ToList():new List<ChargeRule>();
                        int newId = Main.GetInstance().AllChargeRules.Count > 0 ? Main.GetInstance().AllChargeRules.Max(x => x.Code) + 1 : 1;
                        var newChargeLoad = chargeLoad.Select(x => { x.Code = newId; return x; }).ToList();
                        var deckLoad = chargeLoad.Select(x => x.getCopy()).ToList();
                        deckLoad = deckLoad.Where(x => x.Explosive.ExplosiveName != "DECK").ToList();
                        // Only layerFrom's crossings are used here, since both layers are the same
                        // object.
                        List<FindAltitud.boolPlusPosition> allIntersectionsLayerFrom = findAllIntersectionsWithLayer(layerFrom);
                        if (allIntersectionsLayerFrom.Count > 0)
                        {
                            // With a single crossing the layer bounds the hole only once, so this
                            // case is handled like the single-layer path.
                            if (allIntersectionsLayerFrom.Count == 1)
                            {
                                Vector3 deckStart = allIntersectionsLayerFrom.First().position;
                                // If the only crossing is below the toe, the charge stays
                                // unchanged.
                                if (deckStart.Z < toe.Z)
                                {
                                    return;
                                }
                                // A crossing above the charge column's start decks the whole
                                // column.
                                if (deckStart.Z > getPositionAfterStemming().Z)
                                {
                                    ChargeRule newDeck = new ChargeRule()
                                    {
                                        Code = newId,
                                        DeckNumber = 1,
                                        IsFit = false,
                                        Metric = false,
                                        Qty = 100,
                                        RuleName = "",
                                        TotalKilosExplosive = 0,
                                        Explosive = new Explosives()
                                        {
                                            Density = 0,
                                            ExplosiveName = "DECK",
                                            TypeExplosive = Explosives.typeOfExplosive.bulk,
                                            Price = 0,
                                        }
                                    };
                                    Main.GetInstance().AllChargeRules.Add(newDeck);
                                    this.ChargeRuleCode = newId;
                                    Main.GetInstance().AllChargeRules = Main.GetInstance().AllChargeRules.Where(x => Main.GetInstance().getTerrain().BoreholesList.Any(p => p.chargeRuleCode == x.Code)).ToList();
                                    boreholeInfo.refreshWithNewChargeRule();
                                    return;
                                }
                                // The deck length is measured from the toe to the crossing plus
                                // offSet, as in the single-layer path.
                                ChargeRule ChargeRuleNew = new ChargeRule()
                                {
                                    Code = newId,
                                    DeckNumber = 1,
                                    IsFit = false,
                                    Metric = true,
                                    Qty = Vector3.Distance(deckStart, toe) + offSet,
                                    RuleName = "",
                                    TotalKilosExplosive = 0,
                                    Explosive = new Explosives()
                                    {
                                        Density = 0,
                                        ExplosiveName = "DECK",
                                        TypeExplosive = Explosives.typeOfExplosive.bulk,
                                        Price = 0,
                                    }
                                };
                                List<ChargeRule> chargeLoadSending = new List<ChargeRule>();
                                chargeLoadSending.Add(ChargeRuleNew);
                                // Here the filter runs before deckLoad is appended, so it can drop
                                // only the deck, never an explosive entry.
                                chargeLoadSending = chargeLoadSending.Where(x => x.Qty > 0.01).ToList();
                                chargeLoadSending.AddRange(deckLoad);
                                Main.GetInstance().AllChargeRules.AddRange(selectListChargeRule(chargeLoadSending));
                                this.ChargeRuleCode = newId;
                                Main.GetInstance().AllChargeRules = Main.GetInstance().AllChargeRules.Where(x => Main.GetInstance().getTerrain().BoreholesList.Any(p => p.chargeRuleCode == x.Code)).ToList();
                                boreholeInfo.refreshWithNewChargeRule();
                            }
                            else
                            {
                                //2 intersecciones
                                allIntersectionsLayerFrom = allIntersectionsLayerFrom.OrderByDescending(x => x.position.Z).ToList();
                                // deckStart is the highest crossing and deckEnd the next one down;
                                // together they bound the band the layer occupies. For example,
                                // crossings at Z 14, 9 and 3 give 14 and 9; any crossing below the
                                // second is not used.
                                Vector3 deckStart= allIntersectionsLayerFrom.First().position;
                                Vector3 deckEnd = allIntersectionsLayerFrom[1].position;

                                // Because deckEnd is the lower crossing, deckEnd above Position
                                // puts the whole band above the hole. Likewise, deckStart below
                                // the toe puts it wholly under the hole. Either way, no deck is
                                // made.
                                if (deckEnd.Z>this.Position.Z || deckStart.Z<toe.Z)
                                {
                                    return;
                                }
                                // se pone todo deck
                                if (deckStart.Z > this.Position.Z && deckEnd.Z < toe.Z)
                                {
                                    // The band covers the hole from above Position to below the
                                    // toe, so one 100 percent deck replaces the column.
                                    ChargeRule newDeck = new ChargeRule()
                                    {
                                        Code = newId,
                                        DeckNumber = 1,
                                        IsFit = false,
                                        Metric = false,
                                        Qty = 100,
                                        RuleName = "",
                                        TotalKilosExplosive = 0,
                                        Explosive = new Explosives()
                                        {
                                            Density = 0,
                                            ExplosiveName = "DECK",
                                            TypeExplosive = Explosives.typeOfExplosive.bulk,
                                            Price = 0,
                                        }
                                    };
                                    Main.GetInstance().AllChargeRules.Add(newDeck);
                                    this.ChargeRuleCode = newId;
                                    Main.GetInstance().AllChargeRules = Main.GetInstance().AllChargeRules.Where(x => Main.GetInstance().getTerrain().BoreholesList.Any(p => p.chargeRuleCode == x.Code)).ToList();
                                    // No return follows, but the two later conditions cannot hold
                                    // once this one did.
                                    boreholeInfo.refreshWithNewChargeRule();
                                }
                                //se pone to deck
                                if (deckEnd.Z<toe.Z && deckStart.Z<this.Position.Z)
                                {
                                    // Measuring from the toe rather than from deckEnd means the
                                    // deck begins at the bottom of the hole.
                                    ChargeRule ChargeRuleNew = new ChargeRule()
                                    {
                                        Code = newId,
                                        DeckNumber = 1,
                                        IsFit = false,
                                        Metric = true,
                                        Qty = Vector3.Distance(deckStart, toe) + offSet,
                                        RuleName = "",
                                        TotalKilosExplosive = 0,
                                        Explosive = new Explosives()
                                        {
                                            Density = 0,
                                            ExplosiveName = "DECK",
                                            TypeExplosive = Explosives.typeOfExplosive.bulk,
                                            Price = 0,
                                        }
                                    };
                                    List<ChargeRule> chargeLoadSending = new List<ChargeRule>();
                                    chargeLoadSending.Add(ChargeRuleNew);
                                    // Only the deck is filtered; the explosive entries are
                                    // appended afterwards.
                                    chargeLoadSending = chargeLoadSending.Where(x => x.Qty > 0.01).ToList();
                                    chargeLoadSending.AddRange(deckLoad);
                                    Main.GetInstance().AllChargeRules.AddRange(selectListChargeRule(chargeLoadSending));
                                    this.ChargeRuleCode = newId;
                                    Main.GetInstance().AllChargeRules = Main.GetInstance().AllChargeRules.Where(x => Main.GetInstance().getTerrain().BoreholesList.Any(p => p.chargeRuleCode == x.Code)).ToList();
                                    boreholeInfo.refreshWithNewChargeRule();
                                }
                                // se pone una mezcla casos
                                // deckend no puede ser nulo porq en ese caso el if return
                                if (deckEnd.Z>toe.Z && deckStart.Z<this.Position.Z)
                                {
                                    // no existe cargallena
                                    List<ChargeRule> CargaNueva=new List<ChargeRule>();
                                    // With no existing load there is nothing to place under the
                                    // band. One deck from the toe to deckStart plus offSet is
                                    // used, which decks the part below the band too.
                                    if(chargeLoad.Count==0)
                                    {
                                        // Same deck length formula as the bottom-deck case.
                                        ChargeRule ChargeRuleNew = new ChargeRule()
                                        {
                                            Code = newId,
                                            DeckNumber = 1,
                                            IsFit = false,
                                            Metric = true,
                                            Qty = Vector3.Distance(deckStart, toe) + offSet,
                                            RuleName = "",
                                            TotalKilosExplosive = 0,
                                            Explosive = new Explosives()
                                            {
                                                Density = 0,
                                                ExplosiveName = "DECK",
                                                TypeExplosive = Explosives.typeOfExplosive.bulk,
                                                Price = 0,
                                            }
                                        };
                                        CargaNueva.Add(ChargeRuleNew);
                                        // The single deck still passes through
                                        // selectListChargeRule.
                                        Main.GetInstance().AllChargeRules.AddRange(selectListChargeRule(CargaNueva));
                                        this.ChargeRuleCode = newId;
                                        Main.GetInstance().AllChargeRules = Main.GetInstance().AllChargeRules.Where(x => Main.GetInstance().getTerrain().BoreholesList.Any(p => p.chargeRuleCode == x.Code)).ToList();
                                        boreholeInfo.refreshWithNewChargeRule();
                                    }
                                    else
                                    {
                                        //Calcular kilos.
                                        double kilosDeckEnd = Vector3.Distance(deckEnd, toe) - offSet;
                                        // kilosDeckEnd above is the room left for charge below the
                                        // band: the toe-to-deckEnd distance less offSet.
                                        // kilosDeckMiddle is the band thickness plus offSet on
                                        // each side. Despite the names, both are lengths in
                                        // Vector3.Distance units. For example, toe at 0, deckEnd 4
                                        // and deckStart 6 along the hole with offSet 0.5 give 3.5
                                        // and 3.
                                        double kilosDeckMiddle = Vector3.Distance(deckEnd, deckStart)+offSet*2;
                                        // This is the running length of charge already placed,
                                        // counted up from the toe.
                                        double kilosDeckStart=0;
                                        // stemmg is Length minus stemming, the charge column
                                        // length. A non-metric Qty is a percentage of it, so one
                                        // percent equals 0.01 * stemmg. For example, Length 13 and
                                        // stemming 3 give 10, so 35 percent is 3.5.
                                        double stemmg = this.Length - this.stemming;
                                        // This flag is set once an element overflows the room
                                        // below the band. It ends the loop and decides which of
                                        // the two endings below builds the list.
                                        bool blnCrgaLlena=false;
                                        // List order is treated as bottom-up from the toe. Each
                                        // element either fits under the band or is cut at the
                                        // band's lower edge.
                                        for (int i = 0; i < chargeLoad.Count; i++)
                                        {
                                            // The length stays 0 for any explosive type not listed
                                            // below.
                                            double kilosdelementodeLoad = 0;
                                            // The length of one element is computed here. For bulk
                                            // it is Qty itself or Qty percent of the column. For
                                            // booster and cartridge it is Explosive.Length times
                                            // the count Qty, with the same percent factor when
                                            // Metric is false.
                                            switch (chargeLoad[i].Explosive.TypeExplosive)
                                            {
                                                case Explosives.typeOfExplosive.bulk:
                                                    {
                                                        // For example, metric Qty 5 gives 5, and non-metric
                                                        // Qty 35 with stemmg 10 gives 3.5.
                                                        kilosdelementodeLoad = chargeLoad[i].Qty * (chargeLoad[i].Metric ? 1 : 0.01 * stemmg);
                                                    }
                                                    break;
                                                case Explosives.typeOfExplosive.booster:
                                                case Explosives.typeOfExplosive.cartridge:
                                                    {
                                                        // For example, a cartridge with Length 0.5 and
                                                        // metric Qty 10 gives 5, and non-metric Qty 10 with
                                                        // stemmg 10 gives 0.5.
                                                        kilosdelementodeLoad = chargeLoad[i].Explosive.Length * chargeLoad[i].Qty * (chargeLoad[i].Metric ? 1 : 0.01 * stemmg);
                                                    }
                                                    break;
                                            }
                                            //Si no a cabado la carga
                                            if (kilosdelementodeLoad + kilosDeckStart <= kilosDeckEnd)
                                            {
                                                // The element fits whole below the band and is kept
                                                // unchanged.
                                                CargaNueva.Add(chargeLoad[i]);
                                                //Si es un boosterm y el siguiente no es un cartuco y no es el ultimo elemnto de lalista. se agrega solo el booster y ya se cuenta el deck
                                                if (chargeLoad[i].Explosive.TypeExplosive==Explosives.typeOfExplosive.booster)
                                                {
                                                    // A booster's length counts only when another
                                                    // element follows it and that element is not bulk. A
                                                    // booster followed by bulk, or one that ends the
                                                    // list, adds nothing, so whatever comes next is
                                                    // placed as if the booster took no room.
                                                    if(i<chargeLoad.Count-1 && chargeLoad[i+1].Explosive.TypeExplosive!=Explosives.typeOfExplosive.bulk)
                                                    {
                                                        kilosDeckStart += kilosdelementodeLoad;
                                                    }
                                                    //si es el ultimo elemento de la lista el booster.
                                                    // si esta al fondo no va ah a haber problemas.
                                                    // si esta en medio, no va ah a haber boosters en medio.

                                                }
                                                else
                                                {
                                                    // Bulk and cartridge elements always advance the
                                                    // running length.
                                                    kilosDeckStart += kilosdelementodeLoad;
                                                }
                                            }
                                            else //es momento de salir y poner deck
                                            {
                                                // The overflow is how far this element would reach
                                                // past the room below the band. For example, 2
                                                // already placed, an element of 5 and room of 3.5
                                                // give 1.5.
                                                double diffKilos = (kilosdelementodeLoad + kilosDeckStart) - kilosDeckEnd;
                                                // The overflowing element is shortened by the
                                                // overflow, converted back into its own Qty units,
                                                // so it ends at the band's lower edge.
                                                switch (chargeLoad[i].Explosive.TypeExplosive)
                                                {
                                                    case Explosives.typeOfExplosive.bulk:
                                                        {
                                                            if (chargeLoad[i].Metric)
                                                            {
                                                                // A metric bulk element loses the overflow directly;
                                                                // for example, 5 minus 1.5 leaves 3.5.
                                                                chargeLoad[i].Qty -= diffKilos;
                                                            }
                                                            else
                                                            {
                                                                // Dividing by stemmg and multiplying by 100 reverses
                                                                // the 0.01 * stemmg factor. For example, an overflow
                                                                // of 6.5 with stemmg 10 removes 65 percent, so 100
                                                                // becomes 35. Bulk is not rounded.
                                                                chargeLoad[i].Qty -= (diffKilos / stemmg * 100);
                                                            }
                                                        }
                                                        break;
                                                    case Explosives.typeOfExplosive.booster:
                                                        {
                                                            // Boosters are whole units. The overflow is divided
                                                            // by one unit's length (with the percent factor when
                                                            // not metric), then the count is rounded down and
                                                            // held at zero or above. For example, Length 0.4,
                                                            // metric Qty 3 and overflow 0.5 give 3 - 1.25 =
                                                            // 1.75, which becomes 1.
                                                            chargeLoad[i].Qty -= diffKilos / (chargeLoad[i].Explosive.Length * (chargeLoad[i].Metric ? 1 : 0.01 * stemmg));
                                                            chargeLoad[i].Qty = Math.Floor(chargeLoad[i].Qty);
                                                            if (chargeLoad[i].Qty < 0)
                                                            {
                                                                chargeLoad[i].Qty = 0;
                                                            }
                                                        }
                                                        break;
                                                    case Explosives.typeOfExplosive.cartridge:
                                                        {
                                                            if (chargeLoad[i].Metric)
                                                            {
                                                                // For example, Length 0.5, Qty 10 and overflow 1.6
                                                                // give 10 - 3.2 = 6.8, which floors to 6. Rounding
                                                                // down keeps the cartridges from reaching into the
                                                                // band.
                                                                chargeLoad[i].Qty -= diffKilos / chargeLoad[i].Explosive.Length;
                                                                chargeLoad[i].Qty = Math.Floor(chargeLoad[i].Qty);
                                                                if (chargeLoad[i].Qty < 0)
                                                                {
                                                                    chargeLoad[i].Qty = 0;
                                                                }
                                                            }
                                                            else
                                                            {
                                                                // Non-metric cartridges convert the overflow to
                                                                // percent of the column per cartridge length. For
                                                                // example, overflow 1 with stemmg 10 and Length 0.5
                                                                // removes 1 / 10 * 100 / 0.5 = 20, before the same
                                                                // floor and clamp.
                                                                chargeLoad[i].Qty -= (diffKilos / stemmg * 100 / chargeLoad[i].Explosive.Length) ;
                                                                chargeLoad[i].Qty = Math.Floor(chargeLoad[i].Qty);
                                                                if (chargeLoad[i].Qty < 0)
                                                                {
                                                                    chargeLoad[i].Qty = 0;
                                                                }
                                                            }
                                                        }
                                                        break;
                                                }
                                                // The shortened element is kept even when it has
                                                // dropped to 0; the filter below removes it then.
                                                CargaNueva.Add(chargeLoad[i]);
                                                // This deck fills the band, kilosDeckMiddle long, so
                                                // it sits above the shortened element.
                                                ChargeRule ChargeRuleNew = new ChargeRule()
                                                {
                                                    Code = newId,
                                                    DeckNumber = 1,
                                                    IsFit = false,
                                                    Metric = true,
                                                    Qty = kilosDeckMiddle,
                                                    RuleName = "",
                                                    TotalKilosExplosive = 0,
                                                    Explosive = new Explosives()
                                                    {
                                                        Density = 0,
                                                        ExplosiveName = "DECK",
                                                        TypeExplosive = Explosives.typeOfExplosive.bulk,
                                                        Price = 0,
                                                    }
                                                };
                                                CargaNueva.Add(ChargeRuleNew);
                                                // Entries at or below 0.01 are removed, such as an
                                                // element floored to 0 or a band of near-zero
                                                // thickness. deckLoad is added after this filter, so
                                                // it is not filtered.
                                                CargaNueva = CargaNueva.Where(x => x.Qty > 0.01).ToList();
                                                // The whole explosive sequence reappears above the
                                                // band. With the 3.5 and 3 example and a single
                                                // metric bulk of 5, the list becomes bulk 3.5, DECK
                                                // 3, bulk 5.
                                                CargaNueva.AddRange(deckLoad);
                                                blnCrgaLlena = true;                                                
                                            }
                                            // The elements after the overflowing one are not
                                            // placed below the band; they come back only through
                                            // deckLoad.
                                            if (blnCrgaLlena)
                                            {
                                                break;
                                            }
                                        }
                                        // The whole load fit below the band, so the rest of the
                                        // column becomes one deck of stemmg minus the placed
                                        // length. For example, stemmg 10 with 4 placed gives 6.
                                        // This ending adds neither a band deck nor the repeated
                                        // sequence.
                                        if (!blnCrgaLlena)
                                        {
                                            ChargeRule ChargeRuleNew = new ChargeRule()
                                            {
                                                Code = newId,
                                                DeckNumber = 1,
                                                IsFit = false,
                                                Metric = true, 
                                                Qty = stemmg - kilosDeckStart,
                                                RuleName = "",
                                                TotalKilosExplosive = 0,
                                                Explosive = new Explosives()
                                                {
                                                    Density = 0,
                                                    ExplosiveName = "DECK",
                                                    TypeExplosive = Explosives.typeOfExplosive.bulk,
                                                    Price = 0,
                                                }
                                            };
                                            CargaNueva.Add(ChargeRuleNew);
                                        }
                                        // In this path CargaNueva goes to selectListChargeRule
                                        // with no further Qty filter, so the end deck is kept even
                                        // when it is tiny.
                                        Main.GetInstance().AllChargeRules.AddRange(selectListChargeRule(CargaNueva));
                                        // The code is assigned before the prune, as in the other
                                        // paths.
                                        this.ChargeRuleCode = newId;
                                        Main.GetInstance().AllChargeRules = Main.GetInstance().AllChargeRules.Where(x => Main.GetInstance().getTerrain().BoreholesList.Any(p => p.chargeRuleCode == x.Code)).ToList();
                                        boreholeInfo.refreshWithNewChargeRule();
                                    }

                                }
                            }
                        }
                    }

                    else //diferente layer
                    {
                        //el layer y el torre ya cambio, solo estoy arreglando el qty
                        var chargeLoad = Main.GetInstance().AllChargeRules.Any(x => x.Code == chargeRuleCode) ? Main.GetInstance().AllChargeRules.Where(x => x.Code == chargeRuleCode).Select(x => x.getCopy()).ToList() : new List<ChargeRule>();
                        // The fresh code is derived the same way as in the other paths, before any
                        // rule is added.
                        int newId = Main.GetInstance().AllChargeRules.Count > 0 ? Main.GetInstance().AllChargeRules.Max(x => x.Code) + 1 : 1;
                        var newChargeLoad = chargeLoad.Select(x => { x.Code = newId; return x; }).ToList();
                        var deckLoad = chargeLoad.Select(x => x.getCopy()).ToList();
                        deckLoad = deckLoad.Where(x => x.Explosive.ExplosiveName != "DECK").ToList();
                        // The crossings of both layers are merged into one list.
                        List<FindAltitud.boolPlusPosition> allIntersectionsLayer = findAllIntersectionsWithLayer(layerFrom);
                        allIntersectionsLayer.AddRange(findAllIntersectionsWithLayer(layerTo));
                        // Sorting by Z descending puts the highest crossing of either layer first.
                        allIntersectionsLayer = allIntersectionsLayer.OrderByDescending(x => x.position.Z).ToList();
                        // ctrcd caps the trimming loop at 1000 removals.
                        int ctrcd = 0;
                        if (allIntersectionsLayer.Count > 2)
                        {
                            // Removing index 1 while more than two remain keeps only the first and
                            // last crossing, i.e. the highest and the lowest. For example, Z 9, 7,
                            // 5 and 2 become 9 and 2.
                            while(allIntersectionsLayer.Count>2 && ctrcd<1000)
                            {
                                allIntersectionsLayer.RemoveAt(1);
                                ctrcd++;
                            }
                        }
                        // With no crossing from either layer nothing changes.
                        if (allIntersectionsLayer.Count>0)
                        {
                            // With a single crossing overall, the bottom-deck logic of the
                            // single-layer path applies.
                            if (allIntersectionsLayer.Count == 1)
                            {
                                Vector3 deckStart = allIntersectionsLayer.First().position;
                                // A lone crossing under the toe leaves the charge as it is.
                                if (deckStart.Z < toe.Z)
                                {
                                    return;
                                }
                                // A crossing above the charge column's start decks the whole
                                // column as a 100 percent deck.
                                if (deckStart.Z > getPositionAfterStemming().Z)
                                {
                                    ChargeRule newDeck = new ChargeRule()
                                    {
                                        Code = newId,
                                        DeckNumber = 1,
                                        IsFit = false,
                                        Metric = false,
                                        Qty = 100,
                                        RuleName = "",
                                        TotalKilosExplosive = 0,
                                        Explosive = new Explosives()
                                        {
                                            Density = 0,
                                            ExplosiveName = "DECK",
                                            TypeExplosive = Explosives.typeOfExplosive.bulk,
                                            Price = 0,
                                        }
                                    };
                                    Main.GetInstance().AllChargeRules.Add(newDeck);
                                    this.ChargeRuleCode = newId;
                                    Main.GetInstance().AllChargeRules = Main.GetInstance().AllChargeRules.Where(x => Main.GetInstance().getTerrain().BoreholesList.Any(p => p.chargeRuleCode == x.Code)).ToList();
                                    boreholeInfo.refreshWithNewChargeRule();
                                    return;
                                }
                                // The deck runs from the toe to the crossing plus offSet.
                                ChargeRule ChargeRuleNew = new ChargeRule()
                                {
                                    Code = newId,
                                    DeckNumber = 1,
                                    IsFit = false,
                                    Metric = true,
                                    Qty = Vector3.Distance(deckStart, toe) + offSet,
                                    RuleName = "",
                                    TotalKilosExplosive = 0,
                                    Explosive = new Explosives()
                                    {
                                        Density = 0,
                                        ExplosiveName = "DECK",
                                        TypeExplosive = Explosives.typeOfExplosive.bulk,
                                        Price = 0,
                                    }
                                };
                                List<ChargeRule> chargeLoadSending = new List<ChargeRule>();
                                chargeLoadSending.Add(ChargeRuleNew);
                                // Only the deck is filtered here; deckLoad is appended unfiltered.
                                chargeLoadSending = chargeLoadSending.Where(x => x.Qty > 0.01).ToList();
                                chargeLoadSending.AddRange(deckLoad);
                                Main.GetInstance().AllChargeRules.AddRange(selectListChargeRule(chargeLoadSending));
                                this.ChargeRuleCode = newId;
                                Main.GetInstance().AllChargeRules = Main.GetInstance().AllChargeRules.Where(x => Main.GetInstance().getTerrain().BoreholesList.Any(p => p.chargeRuleCode == x.Code)).ToList();
                                boreholeInfo.refreshWithNewChargeRule();
                            }
                            else
                            {
                                //2 intersecciones
                                allIntersectionsLayer = allIntersectionsLayer.OrderByDescending(x => x.position.Z).ToList();
                                // After trimming, the band runs from the highest crossing of
                                // either layer down to the lowest, so both layers and everything
                                // between them count as deck.
                                Vector3 deckStart = allIntersectionsLayer.First().position;
                                Vector3 deckEnd = allIntersectionsLayer[1].position;

                                // The band is wholly above Position or wholly below the toe, so no
                                // deck is made.
                                if (deckEnd.Z > this.Position.Z || deckStart.Z < toe.Z)
                                {
                                    return;
                                }
                                // se pone todo deck
                                if (deckStart.Z > this.Position.Z && deckEnd.Z < toe.Z)
                                {
                                    // The band covers the full hole, so one 100 percent deck
                                    // replaces the charge.
                                    ChargeRule newDeck = new ChargeRule()
                                    {
                                        Code = newId,
                                        DeckNumber = 1,
                                        IsFit = false,
                                        Metric = false,
                                        Qty = 100,
                                        RuleName = "",
                                        TotalKilosExplosive = 0,
                                        Explosive = new Explosives()
                                        {
                                            Density = 0,
                                            ExplosiveName = "DECK",
                                            TypeExplosive = Explosives.typeOfExplosive.bulk,
                                            Price = 0,
                                        }
                                    };
                                    Main.GetInstance().AllChargeRules.Add(newDeck);
                                    this.ChargeRuleCode = newId;
                                    Main.GetInstance().AllChargeRules = Main.GetInstance().AllChargeRules.Where(x => Main.GetInstance().getTerrain().BoreholesList.Any(p => p.chargeRuleCode == x.Code)).ToList();
                                    boreholeInfo.refreshWithNewChargeRule();
                                }
                                //se pone to deck
                                if (deckEnd.Z < toe.Z && deckStart.Z < this.Position.Z)
                                {
                                    ChargeRule ChargeRuleNew = new ChargeRule()
                                    {
                                        Code = newId,
                                        DeckNumber = 1,
                                        IsFit = false,
                                        Metric = true,
                                        Qty = Vector3.Distance(deckStart, toe) + offSet,
                                        RuleName = "",
                                        TotalKilosExplosive = 0,
                                        Explosive = new Explosives()
                                        {
                                            Density = 0,
                                            ExplosiveName = "DECK",
                                            TypeExplosive = Explosives.typeOfExplosive.bulk,
                                            Price = 0,
                                        }
                                    };
                                    List<ChargeRule> chargeLoadSending = new List<ChargeRule>();
                                    chargeLoadSending.Add(ChargeRuleNew);
                                    chargeLoadSending = chargeLoadSending.Where(x => x.Qty > 0.01).ToList();
                                    chargeLoadSending.AddRange(deckLoad);
                                    Main.GetInstance().AllChargeRules.AddRange(selectListChargeRule(chargeLoadSending));
                                    this.ChargeRuleCode = newId;
                                    Main.GetInstance().AllChargeRules = Main.GetInstance().AllChargeRules.Where(x => Main.GetInstance().getTerrain().BoreholesList.Any(p => p.chargeRuleCode == x.Code)).ToList();
                                    boreholeInfo.refreshWithNewChargeRule();
                                }
                                // se pone una mezcla casos
                                // deckend no puede ser nulo porq en ese caso el if return
                                if (deckEnd.Z > toe.Z && deckStart.Z < this.Position.Z)
                                {
                                    // no existe cargallena
                                    List<ChargeRule> CargaNueva = new List<ChargeRule>();
                                    // With no load, one deck from the toe to deckStart plus offSet
                                    // covers everything up to the band's top.
                                    if (chargeLoad.Count == 0)
                                    {
                                        ChargeRule ChargeRuleNew = new ChargeRule()
                                        {
                                            Code = newId,
                                            DeckNumber = 1,
                                            IsFit = false,
                                            Metric = true,
                                            Qty = Vector3.Distance(deckStart, toe) + offSet,
                                            RuleName = "",
                                            TotalKilosExplosive = 0,
                                            Explosive = new Explosives()
                                            {
                                                Density = 0,
                                                ExplosiveName = "DECK",
                                                TypeExplosive = Explosives.typeOfExplosive.bulk,
                                                Price = 0,
                                            }
                                        };
                                        CargaNueva.Add(ChargeRuleNew);
                                        Main.GetInstance().AllChargeRules.AddRange(selectListChargeRule(CargaNueva));
                                        this.ChargeRuleCode = newId;
                                        Main.GetInstance().AllChargeRules = Main.GetInstance().AllChargeRules.Where(x => Main.GetInstance().getTerrain().BoreholesList.Any(p => p.chargeRuleCode == x.Code)).ToList();
                                        boreholeInfo.refreshWithNewChargeRule();
                                    }
                                    else
                                    {
                                        //Calcular kilos.
                                        double kilosDeckEnd = Vector3.Distance(deckEnd, toe) - offSet;
                                        // These are the same quantities as the same-layer path:
                                        // kilosDeckEnd is the room under the band less offSet, and
                                        // kilosDeckMiddle is the band widened by offSet on both
                                        // sides.
                                        double kilosDeckMiddle = Vector3.Distance(deckEnd, deckStart) + offSet * 2;
                                        double kilosDeckStart = 0;
                                        // As before, percent quantities are taken against Length
                                        // minus stemming.
                                        double stemmg = this.Length - this.stemming;
                                        bool blnCrgaLlena = false;
                                        // Elements are placed bottom-up in list order until one
                                        // overflows the room under the band.
                                        for (int i = 0; i < chargeLoad.Count; i++)
                                        {
                                            double kilosdelementodeLoad = 0;
                                            // Each element's length is computed exactly as in the
                                            // same-layer path.
                                            switch (chargeLoad[i].Explosive.TypeExplosive)
                                            {
                                                case Explosives.typeOfExplosive.bulk:
                                                    {
                                                        kilosdelementodeLoad = chargeLoad[i].Qty * (chargeLoad[i].Metric ? 1 : 0.01 * stemmg);
                                                    }
                                                    break;
                                                case Explosives.typeOfExplosive.booster:
                                                case Explosives.typeOfExplosive.cartridge:
                                                    {
                                                        kilosdelementodeLoad = chargeLoad[i].Explosive.Length * chargeLoad[i].Qty * (chargeLoad[i].Metric ? 1 : 0.01 * stemmg);
                                                    }
                                                    break;
                                            }
                                            //Si no a cabado la carga
                                            if (kilosdelementodeLoad + kilosDeckStart <= kilosDeckEnd)
                                            {
                                                CargaNueva.Add(chargeLoad[i]);
                                                //Si es un boosterm y el siguiente no es un cartuco y no es el ultimo elemnto de lalista. se agrega solo el booster y ya se cuenta el deck
                                                if (chargeLoad[i].Explosive.TypeExplosive == Explosives.typeOfExplosive.booster)
                                                {
                                                    // A booster adds to the running length only when
                                                    // followed by a non-bulk element.
                                                    if (i < chargeLoad.Count - 1 && chargeLoad[i + 1].Explosive.TypeExplosive != Explosives.typeOfExplosive.bulk)
                                                    {
                                                        kilosDeckStart += kilosdelementodeLoad;
                                                    }
                                                    //si es el ultimo elemento de la lista el booster.
                                                    // si esta al fondo no va ah a haber problemas.
                                                    // si esta en medio, no va ah a haber boosters en medio.
                                                }
                                                else
                                                {
                                                    kilosDeckStart += kilosdelementodeLoad;
                                                }
                                            }
                                            else //es momento de salir y poner deck
                                            {
                                                // The overflow is the excess past kilosDeckEnd,
                                                // which is then removed from this element in its own
                                                // units.
                                                double diffKilos = (kilosdelementodeLoad + kilosDeckStart) - kilosDeckEnd;
                                                switch (chargeLoad[i].Explosive.TypeExplosive)
                                                {
                                                    case Explosives.typeOfExplosive.bulk:
                                                        {
                                                            if (chargeLoad[i].Metric)
                                                            {
                                                                chargeLoad[i].Qty -= diffKilos;
                                                            }
                                                            else
                                                            {
                                                                chargeLoad[i].Qty -= (diffKilos / stemmg * 100);
                                                            }
                                                        }
                                                        break;
                                                    case Explosives.typeOfExplosive.booster:
                                                        {
                                                            // The booster count is rounded down and clamped at
                                                            // zero after removing the overflow.
                                                            chargeLoad[i].Qty -= diffKilos / (chargeLoad[i].Explosive.Length * (chargeLoad[i].Metric ? 1 : 0.01 * stemmg));
                                                            chargeLoad[i].Qty = Math.Floor(chargeLoad[i].Qty);
                                                            if (chargeLoad[i].Qty < 0)
                                                            {
                                                                chargeLoad[i].Qty = 0;
                                                            }
                                                        }
                                                        break;
                                                    case Explosives.typeOfExplosive.cartridge:
                                                        {
                                                            if (chargeLoad[i].Metric)
                                                            {
                                                                // The metric cartridge count drops by overflow over
                                                                // cartridge length and is then floored.
                                                                chargeLoad[i].Qty -= diffKilos / chargeLoad[i].Explosive.Length;
                                                                chargeLoad[i].Qty = Math.Floor(chargeLoad[i].Qty);
                                                                if (chargeLoad[i].Qty < 0)
                                                                {
                                                                    chargeLoad[i].Qty = 0;
                                                                }
                                                            }
                                                            else
                                                            {
                                                                // For non-metric cartridges the overflow is
                                                                // converted to percent per cartridge length before
                                                                // flooring.
                                                                chargeLoad[i].Qty -= (diffKilos / stemmg * 100 / chargeLoad[i].Explosive.Length);
                                                                chargeLoad[i].Qty = Math.Floor(chargeLoad[i].Qty);
                                                                if (chargeLoad[i].Qty < 0)
                                                                {
                                                                    chargeLoad[i].Qty = 0;
                                                                }
                                                            }
                                                        }
                                                        break;
                                                }
                                                // The trimmed element is followed by the band deck
                                                // and then the full deck-free sequence.
                                                CargaNueva.Add(chargeLoad[i]);
                                                ChargeRule ChargeRuleNew = new ChargeRule()
                                                {
                                                    Code = newId,
                                                    DeckNumber = 1,
                                                    IsFit = false,
                                                    Metric = true,
                                                    Qty = kilosDeckMiddle,
                                                    RuleName = "",
                                                    TotalKilosExplosive = 0,
                                                    Explosive = new Explosives()
                                                    {
                                                        Density = 0,
                                                        ExplosiveName = "DECK",
                                                        TypeExplosive = Explosives.typeOfExplosive.bulk,
                                                        Price = 0,
                                                    }
                                                };
                                                CargaNueva.Add(ChargeRuleNew);
                                                // Near-empty entries are dropped before deckLoad is
                                                // appended.
                                                CargaNueva = CargaNueva.Where(x => x.Qty > 0.01).ToList();
                                                CargaNueva.AddRange(deckLoad);
                                                blnCrgaLlena = true;
                                            }
                                            if (blnCrgaLlena)
                                            {
                                                break;
                                            }
                                        }
                                        // When every element fit, the remaining column length
                                        // becomes one closing deck.
                                        if (!blnCrgaLlena)
                                        {
                                            ChargeRule ChargeRuleNew = new ChargeRule()
                                            {
                                                Code = newId,
                                                DeckNumber = 1,
                                                IsFit = false,
                                                Metric = true,
                                                Qty = stemmg - kilosDeckStart,
                                                RuleName = "",
                                                TotalKilosExplosive = 0,
                                                Explosive = new Explosives()
                                                {
                                                    Density = 0,
                                                    ExplosiveName = "DECK",
                                                    TypeExplosive = Explosives.typeOfExplosive.bulk,
                                                    Price = 0,
                                                }
                                            };
                                            CargaNueva.Add(ChargeRuleNew);
                                        }
                                        // This path filters the list again before it is stored. As
                                        // a result, the closing deck is dropped when the placed
                                        // length already fills the column to within 0.01, and so
                                        // is any entry emptied earlier.
                                        CargaNueva = CargaNueva.Where(x => x.Qty > 0.01).ToList();
                                        Main.GetInstance().AllChargeRules.AddRange(selectListChargeRule(CargaNueva));
                                        this.ChargeRuleCode = newId;
                                        // The prune keeps only rules whose code is referenced by
                                        // some borehole in the terrain, including the new code
                                        // just assigned.
                                        Main.GetInstance().AllChargeRules = Main.GetInstance().AllChargeRules.Where(x => Main.GetInstance().getTerrain().BoreholesList.Any(p => p.chargeRuleCode == x.Code)).ToList();
                                        boreholeInfo.refreshWithNewChargeRule();
                                    }

                                }
                            }
                        }
                    }

                }
            }
            catch (Exception)
            {
            }
        }

    }
}
