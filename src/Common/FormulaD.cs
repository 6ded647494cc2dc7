/*
 * Thin facade over Formula. Init forwards to Formula.Init. Each Invoke method builds a formula
 * name from its argument, adding a fixed prefix where one applies, and passes the given objects to
 * Formula.Invoke.
 */
using LitJson;

namespace Common
{
    public class FormulaD
    {
        public static FormulaD Instance = new FormulaD();
        public void Init()
        {
            Formula.Init();
        }

        public object InvokeFormula(string formula, params object[] objs)
        {
            return Formula.Invoke(formula, objs);
        }

        public object InvokeScript(int script, params object[] objs)
        {
            // The prefix is joined to the number as text, e.g. script 12 invokes the formula named
            // "Script_12".
            return Formula.Invoke("Script_" + script, objs);
        }

        public object InvokePropTrigger(string script, params object[] objs)
        {
            return Formula.Invoke("PropTrigger_" + script, objs);
        }

        public object InvokePropCalc(string script, params object[] objs)
        {
            return Formula.Invoke("PropCalc_" + script, objs);
        }


    }
}
