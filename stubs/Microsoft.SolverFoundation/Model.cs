// Stands in for Microsoft.SolverFoundation.Services (SolverContext, Model, Solution, directives)
// of Microsoft Solver Foundation, which no registry serves. Solve runs a two-phase simplex over
// the model's linear constraints and goal.
using System;
using System.Collections.Generic;
using System.Linq;
using Microsoft.SolverFoundation.Common;

namespace Microsoft.SolverFoundation.Services
{
    public enum GoalKind { Minimize, Maximize }

    public enum SolverQuality { Optimal, Infeasible, Unbounded, Unknown }

    public class Directive { }

    public class SimplexDirective : Directive { }

    public class Constraint
    {
        public string Name { get; internal set; }
        internal List<Term> terms = new List<Term>();
    }

    public class Goal
    {
        public string Name { get; internal set; }
        internal GoalKind kind;
        internal Term term;
    }

    public class Model
    {
        internal readonly List<Decision> decisions = new List<Decision>();
        internal readonly List<Constraint> constraints = new List<Constraint>();
        internal readonly List<Goal> goals = new List<Goal>();

        public IEnumerable<Decision> Decisions => decisions;

        public void AddDecision(Decision decision) => decisions.Add(decision);

        public void AddDecisions(params Decision[] decisions) => this.decisions.AddRange(decisions);

        public Constraint AddConstraint(string name, Term constraint) => AddConstraints(name, constraint);

        public Constraint AddConstraints(string name, params Term[] constraints)
        {
            foreach (Term t in constraints)
                if (t.relation == Relation.None) throw new ArgumentException("A constraint must compare two terms.", nameof(constraints));
            Constraint c = new Constraint { Name = name, terms = constraints.ToList() };
            this.constraints.Add(c);
            return c;
        }

        public Goal AddGoal(string name, GoalKind kind, Term goal)
        {
            Goal g = new Goal { Name = name, kind = kind, term = Term.Linear(goal) };
            goals.Add(g);
            return g;
        }
    }

    public class Solution
    {
        public SolverQuality Quality { get; internal set; }
    }

    public class SolverContext
    {
        private static readonly SolverContext context = new SolverContext();
        private Model model;

        public static SolverContext GetContext() => context;

        public Model CurrentModel => model;

        public void ClearModel() => model = null;

        public Model CreateModel()
        {
            if (model != null) throw new InvalidOperationException("The context already has a model; call ClearModel first.");
            model = new Model();
            return model;
        }

        /// <summary>
        /// The directives are never read, so every model goes to the simplex below, whereas Solver
        /// Foundation chooses and configures its solver from them.
        /// </summary>
        public Solution Solve(params Directive[] directives)
        {
            if (model == null) throw new InvalidOperationException("The context has no model.");
            List<Decision> vars = model.decisions.Distinct().ToList();
            Dictionary<Decision, int> index = new Dictionary<Decision, int>();
            for (int i = 0; i < vars.Count; i++) index[vars[i]] = i;

            // A free variable is split into two nonnegative columns (x = x+ - x-).
            int[] plus = new int[vars.Count], minus = new int[vars.Count];
            int columns = 0;
            for (int i = 0; i < vars.Count; i++)
            {
                plus[i] = columns++;
                minus[i] = vars[i].domain.nonnegative ? -1 : columns++;
            }

            List<double[]> rows = new List<double[]>();
            List<double> rhs = new List<double>();
            List<int> relations = new List<int>();
            foreach (Constraint c in model.constraints)
                foreach (Term t in c.terms)
                {
                    double[] row = new double[columns];
                    foreach (var kv in t.Terms())
                    {
                        if (!index.TryGetValue(kv.Key, out int i)) throw new InvalidOperationException("Decision " + kv.Key.Name + " is not in the model.");
                        row[plus[i]] += kv.Value;
                        if (minus[i] >= 0) row[minus[i]] -= kv.Value;
                    }
                    rows.Add(row);
                    rhs.Add(-t.constant);
                    relations.Add(t.relation == Relation.LessEqual ? -1 : t.relation == Relation.GreaterEqual ? 1 : 0);
                }

            double[] cost = new double[columns];
            Goal goal = model.goals.FirstOrDefault();
            if (goal != null)
            {
                double sign = goal.kind == GoalKind.Minimize ? 1 : -1;
                foreach (var kv in goal.term.Terms())
                {
                    int i = index[kv.Key];
                    cost[plus[i]] += sign * kv.Value;
                    if (minus[i] >= 0) cost[minus[i]] -= sign * kv.Value;
                }
            }

            double[] x;
            SolverQuality quality = SimplexSolver.Minimize(rows, rhs, relations, cost, out x);
            for (int i = 0; i < vars.Count; i++)
                vars[i].value = x == null ? double.NaN : x[plus[i]] - (minus[i] >= 0 ? x[minus[i]] : 0);
            return new Solution { Quality = quality };
        }
    }
}
