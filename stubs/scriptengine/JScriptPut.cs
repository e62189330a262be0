// Part of the embedded-scripts engine stand-in: JScript's put of a parameterised property. A script of the
// original engine writes `list.Value(name, rec) = v`; JScript passes v to the property as its last argument.
// Standard JavaScript has no such assignment, so before running, each `X.M(args) = v` becomes `X.M(args, v)`
// (the host objects take the value as an extra last argument).
using System.Collections.Generic;
using System.Linq;
using Acornima;
using Acornima.Ast;

namespace scriptengine
{
    internal static class JScriptPut
    {
        public static string Rewrite(string script)
        {
            while (true)
            {
                Script program;
                try { program = new Parser(new ParserOptions { Tolerant = true }).ParseScript(script); }
                catch (ParseErrorException) { return script; }
                List<AssignmentExpression> puts = program.DescendantNodesAndSelf().OfType<AssignmentExpression>()
                    .Where(a => a.Operator == Operator.Assignment && a.Left is CallExpression).ToList();
                if (puts.Count == 0) return script;
                // outermost first; nested ones are rewritten on the next pass
                List<AssignmentExpression> outer = puts.Where(a => !puts.Any(b => b != a && b.Range.Start <= a.Range.Start && a.Range.End <= b.Range.End)).ToList();
                foreach (AssignmentExpression a in outer.OrderByDescending(a => a.Range.Start))
                {
                    CallExpression call = (CallExpression)a.Left;
                    string head = script.Substring(call.Range.Start, call.Range.End - 1 - call.Range.Start).TrimEnd();
                    string value = script.Substring(a.Right.Range.Start, a.Right.Range.End - a.Right.Range.Start);
                    script = script.Substring(0, a.Range.Start) + head + (call.Arguments.Count > 0 ? ", " : "") + value + ")" + script.Substring(a.Range.End);
                }
            }
        }
    }
}
