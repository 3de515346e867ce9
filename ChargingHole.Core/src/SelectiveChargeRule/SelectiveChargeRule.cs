/*
 * Turns length-indexed samples into a charge rule that states what share of a hole each product
 * fills. CalculateDistribution picks boundary lengths every interval from stemming.
 * CreateGroupData cuts the samples between adjacent boundaries into groups.
 * GetCurrentProductsByInterval chooses one product per group by matching each sample against
 * ChargeRuleRowList. Runs of the same product in adjacent groups are merged into one row, whose
 * percentage is its share of all groups.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using ChargingHole.Core.ChargeRule;
using ChargingHole.Core.Products;
using ChargingHole.Core.Explosives;

namespace ChargingHole.Core.SelectiveChargeRule
{
    public class SelectiveChargeRule
    {
        private string name;
        public string Name { get => name; set => name = value; }

        private List<SelectiveChargeRuleRow> chargeRuleRowList = new List<SelectiveChargeRuleRow>();

        public List<SelectiveChargeRuleRow> ChargeRuleRowList { get => chargeRuleRowList; set => chargeRuleRowList = value; }

        /// <summary>
        /// Each instance gets its own GUID, with underscores in place of hyphens, set once at
        /// construction.
        /// </summary>
        public string GlobalId { get; } = generateID();

        private static string generateID()
        {
            return Guid.NewGuid().ToString().Replace("-", "_");
        }


        /// <summary>
        /// The keys must run wholly ascending or wholly descending, because the direction is judged
        /// only from the first and last keys. An empty dictionary makes First throw.
        /// </summary>
        public ChargeRule.ChargeRule CalculateDistribution(Dictionary<decimal, double> ParametersbyLength, double stemming, double interval)
        {
            double currentLength = stemming;
            List<decimal> lengthByInterval = new List<decimal>();
            bool isInvert = ParametersbyLength.First().Key > ParametersbyLength.Last().Key;

            foreach (var data in ParametersbyLength)
            {
                // With ascending keys, a key is taken once it reaches currentLength. With
                // descending keys, it is taken when it is at least stemming and, after the first
                // pick, at most currentLength, so the first boundary is the deepest key. For
                // example, ascending keys 0 to 10 with stemming 2 and interval 3 give boundaries
                // 2, 5 and 8, and samples past 8 fall in no group.
                if (isInvert == true ? (Convert.ToDouble(data.Key) >= stemming && (lengthByInterval.Count == 0 || Convert.ToDouble(data.Key) <= currentLength)) : Convert.ToDouble(data.Key) >= currentLength)
                {
                    lengthByInterval.Add(data.Key);
                    currentLength = Convert.ToDouble(data.Key);
                    currentLength = isInvert == true ? currentLength -= interval : currentLength += interval;

                }
            }

            // Boundaries must end up from deepest to shallowest. CreateGroupData takes the distance
            // between the indexes of two adjacent boundaries as a count.
            if (isInvert == false)
            {
                lengthByInterval.Reverse();
            }

            // Continuing the example, boundaries 8, 5, 2 give two groups, the samples at 5 to 7
            // and then those at 2 to 4, so the deepest group comes first.
            List<List<double>> groupsMWDData = CreateGroupData(lengthByInterval, ParametersbyLength);

            // This is empty when ChargeRuleRowList has no rows, and the rule then gets no rows.
            List<Product> CurrentProductsByInterval = GetCurrentProductsByInterval(groupsMWDData);

            int TamanhoVetorConjuntoProdutos = CurrentProductsByInterval.Count();

            int cont = 0;

            List<ChargingHole.Core.ChargeRule.ChargeRuleRow> ChargingRuleRowList = new List<ChargingHole.Core.ChargeRule.ChargeRuleRow>();

            // cont counts the current run of equal products. A row is written when the next
            // product differs, or at the last item. For example, [A, A, B] gives A 2/3, about
            // 66.67 percent, and B about 33.33 percent.
            for (int i = 0; i < TamanhoVetorConjuntoProdutos; i++)
            {
                cont++;

                if (i + 1 < TamanhoVetorConjuntoProdutos)
                {
                    // None of the product classes override Equals, so groups merge only when they
                    // hold the same product instance.
                    if (CurrentProductsByInterval[i].Equals(CurrentProductsByInterval[i + 1]) == false)
                    {
                        var proportion = (float)cont / TamanhoVetorConjuntoProdutos * 100f;
                        // Every row is written with percentage units and the color red.
                        ChargingRuleRowList.Add(new ChargingHole.Core.ChargeRule.ChargeRuleRow(CurrentProductsByInterval[i], proportion, ChargingHole.Core.ChargeRule.ChargeRuleRow.Measurement_unit.percentage, System.Drawing.Color.Red));
                        cont = 0;
                    }
                }
                else
                {
                    var proportion = (float)cont / TamanhoVetorConjuntoProdutos * 100f;
                    ChargingRuleRowList.Add(new ChargingHole.Core.ChargeRule.ChargeRuleRow(CurrentProductsByInterval[i], proportion, ChargingHole.Core.ChargeRule.ChargeRuleRow.Measurement_unit.percentage, System.Drawing.Color.Red));
                }
            }

            ChargeRule.ChargeRule chargeRule = new ChargeRule.ChargeRule()
            {
                ChargeRuleList = ChargingRuleRowList,
                Name = "New Rule"
            };

            return chargeRule;

        }


        /// <summary>
        /// Returns one product per group, in group order.
        /// </summary>
        private List<Product> GetCurrentProductsByInterval(List<List<double>> groupsMWDData)
        {
            List<Product> listProductsByInterval = new List<Product>();


            if (ChargeRuleRowList.Count < 1)
            {
                return new List<Product>();
            }

            groupsMWDData.ForEach(parameterByGroup =>
            {
                List<SelectiveChargeRuleRow> currentRowsForGroup = new List<SelectiveChargeRuleRow>();

                parameterByGroup.ForEach(MWDdata =>
                {

                    List<SelectiveChargeRuleRow> resultRulesForMWD = new List<SelectiveChargeRuleRow>();
                    List<SelectiveChargeRuleRow> currentRowsForData = new List<SelectiveChargeRuleRow>();
                    chargeRuleRowList.ForEach(rowRule =>
                    {
                        // A greatherThan row matches values above its threshold, and a
                        // lastThanEquals row matches values at or below it. A row with any other
                        // condition never matches.
                        if (rowRule.ConditionRuleRow.Equals(SelectiveChargeRuleRow.ConditionRule.greatherThan))
                        {
                            if (MWDdata > rowRule.ParamterValue1)
                            {
                                currentRowsForData.Add(rowRule);
                            }
                        }

                        if (rowRule.ConditionRuleRow.Equals(SelectiveChargeRuleRow.ConditionRule.lastThanEquals))
                        {
                            if (MWDdata <= rowRule.ParamterValue1)
                            {
                                currentRowsForData.Add(rowRule);
                            }
                        }

                        // This runs after every row, so at most one candidate survives: the row
                        // whose threshold is nearest the value. For example, value 50 with
                        // greatherThan 40 and lastThanEquals 55 gives distances 10 and 5, so the
                        // 55 row wins. Ties keep the earlier row, since OrderBy is stable.
                        if (currentRowsForData.Count > 1)
                        {
                            SelectiveChargeRuleRow smallerRow = (currentRowsForData).OrderBy(item => Math.Abs(MWDdata - item.ParamterValue1)).First();
                            currentRowsForData.Clear();
                            currentRowsForData.Add(smallerRow);
                        }

                    });

                    // se o "currentRowsForData" estiver vazio, o MWDData é fora do nosso intervalo, o que acontece devido à normalização dos dados. Assim, ele é desconsiderado.
                    if (currentRowsForData.Count != 0)
                    {
                        currentRowsForGroup.Add(currentRowsForData.First());
                    }

                });

                // Distinct keeps one entry per product, so the Add below never meets a duplicate
                // key.
                List<ChargingHole.Core.Products.Product> productList = currentRowsForGroup.Select(row => row.ProductType).Distinct().ToList();

                Dictionary<Product, int> quantidadeProdutos = new Dictionary<Product, int>();


                productList.ForEach(product =>
                {
                    var quantidadeRegrasAssociadasAEssaGroup = currentRowsForGroup.FindAll(row => row.ProductType == product).Count();

                    quantidadeProdutos.Add(product, quantidadeRegrasAssociadasAEssaGroup);
                });

                bool isProductEqual = false;

                // isProductEqual becomes true if any two products share a count, even when neither
                // has the highest count. Once it is true, the remaining iterations return at once.
                quantidadeProdutos.ToList().ForEach(produto =>
                {
                    if (isProductEqual == true)
                    {
                        return;
                    }

                    isProductEqual = quantidadeProdutos.ToList().FindAll(produtoVerify => produtoVerify.Value == produto.Value).Count > 1;
                });

                Product chosenProduct;

                if (isProductEqual == false)
                {
                    // For example, counts A:3 and B:1 pick A. If no sample in the group matched,
                    // the dictionary is empty, Find returns a default pair and the chosen key is
                    // null.
                    chosenProduct = quantidadeProdutos.ToList().Find(produtos => produtos.Value == quantidadeProdutos.ToList().ToList().Max(row => row.Value)).Key;

                }
                else
                {
                    //ESSE BLOCO SÍNCRONO SELECIONA O PRODUTO COM SUA DENSIDADE MAIOR
                    {
                        List<Product> listaProdutos = quantidadeProdutos.Keys.ToList();

                        List<double> densities = new List<double>();

                        // Products that are neither Bulk nor Cartridge get negative infinity, so
                        // they win only when no product has a density. For example, counts A:2 and
                        // B:2, with A a Bulk of 0.8 and B a Cartridge of 1.25, pick B.
                        listaProdutos.ForEach(produto =>
                        {

                            if (produto is Bulk)
                            {
                                densities.Add(((Bulk)produto).Density);
                            }

                            else if (produto is Cartridge)
                            {
                                densities.Add(((Cartridge)produto).Density);
                            }
                            else
                            {
                                densities.Add(double.NegativeInfinity);
                            }

                        });

                        // IndexOf returns the first highest density. Indexing the dictionary's
                        // list works because the keys and ToList follow the same order, and
                        // nothing is removed.
                        int index = densities.IndexOf(densities.Max());

                        chosenProduct = quantidadeProdutos.ToList()[index].Key;
                    }
                }

                // A group with no matched sample falls back to the product of the first rule row,
                // which exists because the list was checked as non-empty above.
                if (chosenProduct == null)
                {
                    listProductsByInterval.Add(chargeRuleRowList.First().ProductType);
                }
                else
                {
                    listProductsByInterval.Add(chosenProduct);
                }
            });

            return listProductsByInterval;
        }


        /// <summary>
        /// Splits the samples into one group per pair of adjacent boundaries. Each group starts at
        /// the lower of the two boundary indexes and stops before the higher one. With n
        /// boundaries there are n-1 groups.
        /// </summary>
        private List<List<double>> CreateGroupData(List<decimal> lengthByInterval, Dictionary<decimal, double> ParametersbyLength)
        {
            List<List<double>> groupsMWDData = new List<List<double>>();

            List<decimal> lenghtByData = ParametersbyLength.Keys.ToList();

            List<double> parameterValueByData = ParametersbyLength.Values.ToList();

            // Fewer than two boundaries give no groups.
            for (int i = 0; i < lengthByInterval.Count - 1; i++)
            {
                // The boundaries are drawn from these same keys, so IndexOf finds them. GetRange
                // then copies the values between them in dictionary order.
                var index1 = lenghtByData.IndexOf(lengthByInterval[i]);
                var index2 = lenghtByData.IndexOf(lengthByInterval[i + 1]);

                var diferenceIndex = Math.Abs(index1 - index2);

                var MWDDataGroup = parameterValueByData.GetRange(Math.Min(index1, index2), diferenceIndex);

                groupsMWDData.Add(MWDDataGroup);
            }

            return groupsMWDData;
        }
    }
}
