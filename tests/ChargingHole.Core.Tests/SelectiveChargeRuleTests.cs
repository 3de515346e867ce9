using System.Collections.Generic;
using ChargingHole.Core.ChargeRule;
using ChargingHole.Core.Explosives;
using ChargingHole.Core.SelectiveChargeRule;
using Xunit;

namespace ChargingHole.Core.Tests
{
    public class SelectiveChargeRuleTests
    {
        readonly Bulk soft = new Bulk(0.8, 100, 3000, "ANFO", 1);
        readonly Bulk hard = new Bulk(1.2, 110, 5000, "Emulsion", 2);
        readonly SelectiveChargeRule.SelectiveChargeRule selective = new SelectiveChargeRule.SelectiveChargeRule();

        public SelectiveChargeRuleTests()
        {
            selective.ChargeRuleRowList.Add(new SelectiveChargeRuleRow { ProductType = soft, ParamterValue1 = 50, ConditionRuleRow = SelectiveChargeRuleRow.ConditionRule.greatherThan });
            selective.ChargeRuleRowList.Add(new SelectiveChargeRuleRow { ProductType = hard, ParamterValue1 = 50, ConditionRuleRow = SelectiveChargeRuleRow.ConditionRule.lastThanEquals });
        }

        [Fact]
        public void MajorityProductPerIntervalAndTiesGoToTheDenserProduct()
        {
            // Samples every metre; after 2 m of stemming, 2 m intervals. From the deepest:
            // 8-9 m soft, soft; 6-7 m soft, hard (a tie); 4-5 m and 2-3 m hard.
            var samples = new Dictionary<decimal, double>
            {
                { 0, 10 }, { 1, 10 }, { 2, 40 }, { 3, 45 }, { 4, 40 }, { 5, 30 },
                { 6, 60 }, { 7, 40 }, { 8, 60 }, { 9, 70 }, { 10, 10 }
            };

            ChargeRule.ChargeRule rule = selective.CalculateDistribution(samples, 2, 2);

            Assert.Equal(2, rule.ChargeRuleList.Count);
            Assert.Same(soft, rule.ChargeRuleList[0].Product);
            Assert.Equal(25, rule.ChargeRuleList[0].Quantity);
            Assert.Same(hard, rule.ChargeRuleList[1].Product);
            Assert.Equal(75, rule.ChargeRuleList[1].Quantity);
            Assert.Equal(ChargeRuleRow.Measurement_unit.percentage, rule.ChargeRuleList[1].Unit);
        }

        [Fact]
        public void SamplesKeyedFromTheDeepestUpGiveOneGroupPerInterval()
        {
            // The same hole keyed from 10 m down to 0: each 2 m interval below the stemming
            // holds as many hard samples as soft ones or more, and ties go to the denser product.
            var samples = new Dictionary<decimal, double>
            {
                { 10, 10 }, { 9, 70 }, { 8, 60 }, { 7, 40 }, { 6, 60 }, { 5, 30 },
                { 4, 40 }, { 3, 45 }, { 2, 40 }, { 1, 10 }, { 0, 10 }
            };

            ChargeRule.ChargeRule rule = selective.CalculateDistribution(samples, 2, 2);

            var row = Assert.Single(rule.ChargeRuleList);
            Assert.Same(hard, row.Product);
            Assert.Equal(100, row.Quantity);
        }
    }
}
