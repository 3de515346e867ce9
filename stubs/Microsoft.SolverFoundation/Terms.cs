// Stands in for Microsoft.SolverFoundation.Services (Term, Decision, Domain, SumTermBuilder) of
// Microsoft Solver Foundation, which no registry serves. Terms are linear expressions and
// comparisons of them, the form the simplex directive solves.
using System;
using System.Collections.Generic;
using System.Linq;

namespace Microsoft.SolverFoundation.Services
{
    public class Domain
    {
        internal readonly bool nonnegative;
        private Domain(bool nonnegative) { this.nonnegative = nonnegative; }
        public static Domain Real { get; } = new Domain(false);
        /// <summary>
        /// Only these two real domains exist in this stub, and a domain keeps nothing but whether
        /// it is nonnegative. Solver Foundation's Domain also provides integer, boolean and bounded
        /// ranges.
        /// </summary>
        public static Domain RealNonnegative { get; } = new Domain(true);
    }

    internal enum Relation { None, LessEqual, GreaterEqual, Equal }

    /// <summary>A linear expression (sum of coefficient × decision plus a constant), or a
    /// comparison of two of them (stored as left − right, compared with zero).</summary>
    public class Term
    {
        internal readonly Dictionary<Decision, double> coefficients = new Dictionary<Decision, double>();
        internal double constant;
        internal Relation relation;

        internal Term() { }

        internal static Term Linear(Term t)
        {
            if (t.relation != Relation.None) throw new InvalidOperationException("A comparison cannot be used as a linear term.");
            return t;
        }

        private static Term Combine(Term a, double fa, Term b, double fb)
        {
            a = Linear(a); b = Linear(b);
            Term r = new Term { constant = a.constant * fa + b.constant * fb };
            foreach (var kv in a.Terms()) r.AddCoefficient(kv.Key, kv.Value * fa);
            foreach (var kv in b.Terms()) r.AddCoefficient(kv.Key, kv.Value * fb);
            return r;
        }

        internal virtual IEnumerable<KeyValuePair<Decision, double>> Terms() => coefficients;

        internal void AddCoefficient(Decision d, double value)
        {
            coefficients.TryGetValue(d, out double old);
            coefficients[d] = old + value;
        }

        private static Term Compare(Term a, Term b, Relation relation)
        {
            Term r = Combine(a, 1, b, -1);
            r.relation = relation;
            return r;
        }

        public static implicit operator Term(double value) => new Term { constant = value };
        public static implicit operator Term(int value) => new Term { constant = value };
        public static implicit operator Term(float value) => new Term { constant = value };

        public static Term operator +(Term a, Term b) => Combine(a, 1, b, 1);
        public static Term operator -(Term a, Term b) => Combine(a, 1, b, -1);
        public static Term operator -(Term a) => Combine(a, -1, 0.0, 0);
        /// <summary>
        /// Terms can only be scaled by a number here, so every term stays linear. Solver
        /// Foundation's Term can also multiply one term by another to build nonlinear models.
        /// </summary>
        public static Term operator *(Term a, double f) => Combine(a, f, 0.0, 0);
        public static Term operator *(double f, Term a) => Combine(a, f, 0.0, 0);
        public static Term operator <=(Term a, Term b) => Compare(a, b, Relation.LessEqual);
        public static Term operator >=(Term a, Term b) => Compare(a, b, Relation.GreaterEqual);
        public static Term operator ==(Term a, Term b) => Compare(a, b, Relation.Equal);
        public static Term operator !=(Term a, Term b) => throw new NotSupportedException("!= is not a linear constraint.");
        public override bool Equals(object obj) => ReferenceEquals(this, obj);
        public override int GetHashCode() => System.Runtime.CompilerServices.RuntimeHelpers.GetHashCode(this);
    }

    /// <summary>A decision variable; after SolverContext.Solve it holds its optimal value.</summary>
    public sealed class Decision : Term
    {
        internal readonly Domain domain;
        internal double value = double.NaN;
        public string Name { get; }

        public Decision(Domain domain, string name)
        {
            this.domain = domain;
            Name = name;
        }

        internal override IEnumerable<KeyValuePair<Decision, double>> Terms()
        {
            yield return new KeyValuePair<Decision, double>(this, 1.0);
        }

        public double ToDouble() => value;
        public double GetDouble() => value;
        public override string ToString() => Name + ": " + value;
    }

    public class SumTermBuilder
    {
        private readonly List<Term> terms;
        public SumTermBuilder(int capacity) { terms = new List<Term>(capacity); }
        public void Add(Term term) => terms.Add(Term.Linear(term));
        public Term ToTerm()
        {
            Term sum = 0.0;
            foreach (Term t in terms) sum = sum + t;
            return sum;
        }
    }
}
