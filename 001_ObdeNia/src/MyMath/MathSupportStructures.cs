/*
 * Symbol kinds for expression parsing, and the callback signature used to evaluate named
 * functions.
 */
namespace ObdeNia.MyMath
{
    public enum SymbolType { Variable, Value, Operator, Function, Result, Bracket, Comma, Error }
    public delegate Symbol EvaluateFunctionDelegate(string name, params object[] args);

}
