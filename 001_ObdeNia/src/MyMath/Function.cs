/*
 * Turns a text formula over doubles into a number in three calls. Parse splits the text into
 * symbols and collects variable names. Infix2Postfix reorders the symbols into postfix with a
 * shunting-yard pass, and EvaluatePostfix runs them on a value stack. Variable values go in
 * through the Variables setter after Parse, since Parse clears them; the postfix list is kept, so
 * new values can be set and EvaluatePostfix called again without parsing. The error flag is shared
 * by all steps and reset only by Parse, so after any failure the later steps do nothing and Result
 * stays 0.
 */
using System;
using System.Collections.Generic;
using System.Globalization;

namespace ObdeNia.MyMath
{
    //***************************************************************************
    // Infix expression over doubles: Parse, Infix2Postfix, set Variables, EvaluatePostfix
    //***************************************************************************

    /// <summary>
    /// Evaluates an infix expression with + - * / % ^, unary minus, brackets and function calls.
    /// ^ is right-associative and binds tighter than unary minus (-x^2 = -(x^2)).
    /// Errors are reported through Error and ErrorDescription, never thrown.
    /// </summary>
    public class Function
    {
        /// <summary>
        /// Internal name for a prefix minus, kept apart from binary "-" so it can take one operand
        /// and have its own precedence; Parse rejects "~" in the input, so it can't clash with a
        /// typed symbol.
        /// </summary>
        private const string UnaryMinus = "~";

        /// <summary>
        /// Symbols in source order; m_postfix holds them reordered by Infix2Postfix, with each
        /// function symbol's m_value set to its argument count.
        /// </summary>
        private List<Symbol> m_equation = new List<Symbol>();
        private List<Symbol> m_postfix = new List<Symbol>();
        private List<Symbol> m_variables = new List<Symbol>();
        /// <summary>
        /// Filled only by the Variables setter, so evaluating before values are set reports an
        /// unknown variable.
        /// </summary>
        private Dictionary<string, double> m_values = new Dictionary<string, double>();
        private bool m_error;
        private string m_errorDescription;
        private double m_result;

        /// <summary>
        /// Evaluates function calls; when null, any call is an error.
        /// </summary>
        public EvaluateFunctionDelegate DefaultFunctionEvaluation;

        public bool Error { get { return m_error; } }
        public string ErrorDescription { get { return m_errorDescription; } }
        public double Result { get { return m_result; } }

        /// <summary>
        /// Gets the variables found by Parse (each name once); set them with m_value filled in.
        /// </summary>
        public List<Symbol> Variables
        {
            get { return m_variables; }
            set
            {
                // Null gives an empty list. Values are copied by name, so when a name appears
                // twice the later entry wins.
                m_variables = value ?? new List<Symbol>();
                m_values.Clear();
                foreach (Symbol s in m_variables)
                    m_values[s.m_name] = s.m_value;
            }
        }

        public void Parse(string equation)
        {
            m_equation.Clear();
            m_postfix.Clear();
            m_variables = new List<Symbol>();
            m_values.Clear();
            m_error = false;
            m_errorDescription = null;
            m_result = 0;

            // Null is read as empty text, which gives no symbols; Infix2Postfix then reports an
            // unexpected end.
            string eq = equation ?? string.Empty;
            int i = 0;
            while (i < eq.Length && !m_error)
            {
                char c = eq[i];
                int start = i;
                if (char.IsWhiteSpace(c))
                    i++;
                else if (char.IsDigit(c) || c == '.')
                {
                    // Digits and dots are taken as one run, so text like "1.2.3" goes whole to
                    // TryParse and fails as a single invalid number.
                    while (i < eq.Length && (char.IsDigit(eq[i]) || eq[i] == '.'))
                        i++;
                    double v;
                    string text = eq.Substring(start, i - start);
                    if (double.TryParse(text, NumberStyles.AllowDecimalPoint, Glob.NumberFormat, out v))
                        Add(m_equation, text, v, SymbolType.Value);
                    else
                        SetError("Invalid number '" + text + "'");
                }
                else if (char.IsLetter(c) || c == '_' || c == '@' || c == '$')
                {
                    // After the first character dots are allowed, so "a.b" is one name.
                    i++;
                    while (i < eq.Length && (char.IsLetterOrDigit(eq[i]) || eq[i] == '_' || eq[i] == '.'))
                        i++;
                    string name = eq.Substring(start, i - start);
                    // A name is a function only when the next non-space text is "(", so "f (x)" is
                    // a call and a lone "f" is a variable.
                    if (name == "@" || name == "$")
                        SetError("Name expected after '" + c + "'");
                    else if (eq.Substring(i).TrimStart().StartsWith("("))
                        Add(m_equation, name, 0, SymbolType.Function);
                    else
                    {
                        Add(m_equation, name, 0, SymbolType.Variable);
                        // Each variable is listed once, in order of first use.
                        if (!m_variables.Exists(s => s.m_name == name))
                            Add(m_variables, name, 0, SymbolType.Variable);
                    }
                }
                else if ("+-*/%^(),".IndexOf(c) >= 0)
                {
                    SymbolType t = c == ',' ? SymbolType.Comma
                        : c == '(' || c == ')' ? SymbolType.Bracket : SymbolType.Operator;
                    Add(m_equation, c.ToString(), 0, t);
                    i++;
                }
                else
                    SetError("Unexpected character '" + c + "' at position " + (i + 1));
            }
        }

        public void Infix2Postfix()
        {
            m_postfix.Clear();
            if (m_error)
                return;

            // expectOperand tells whether the next symbol must start an operand, which is how a
            // prefix "-" or "+" is told apart from a binary one.
            Stack<Symbol> ops = new Stack<Symbol>();
            Stack<int> argCounts = new Stack<int>();   // per open bracket: -1 plain, else arguments so far
            bool expectOperand = true;
            Symbol prev = new Symbol() { m_type = SymbolType.Error };

            foreach (Symbol s in m_equation)
            {
                // A function name must be followed directly by its bracket, or it would stay on
                // ops with no arguments.
                if (prev.m_type == SymbolType.Function && s.m_name != "(")
                    SetError("'(' expected after " + prev.m_name);
                else if (s.m_type == SymbolType.Value || s.m_type == SymbolType.Variable)
                {
                    if (!expectOperand)
                        SetError("Operator expected before " + s.m_name);
                    m_postfix.Add(s);
                    expectOperand = false;
                }
                else if (s.m_type == SymbolType.Function)
                {
                    if (!expectOperand)
                        SetError("Operator expected before " + s.m_name);
                    ops.Push(s);
                }
                else if (s.m_type == SymbolType.Comma)
                {
                    // A comma is valid only after an operand and inside a function's brackets,
                    // since a plain bracket has -1 on argCounts. It flushes the finished
                    // argument's operators and counts one more argument.
                    if (expectOperand || argCounts.Count == 0 || argCounts.Peek() < 0)
                        SetError("Unexpected ','");
                    else
                    {
                        PopUntilBracket(ops);
                        argCounts.Push(argCounts.Pop() + 1);
                        expectOperand = true;
                    }
                }
                else if (s.m_name == "(")
                {
                    if (!expectOperand)
                        SetError("Operator expected before '('");
                    // A function bracket starts at 1 because a first argument is assumed; "f()" is
                    // corrected to 0 at the closing bracket.
                    argCounts.Push(prev.m_type == SymbolType.Function ? 1 : -1);
                    ops.Push(s);
                }
                else if (s.m_name == ")")
                {
                    // -2 marks a ")" with no open bracket. Example: "max(2, 3*4)" reaches here
                    // with n = 2, pops "*" to give 2 3 4 * max, and stores 2 in max's m_value.
                    int n = argCounts.Count > 0 ? argCounts.Pop() : -2;
                    if (n == 1 && expectOperand && prev.m_name == "(")
                        n = 0;   // f()
                    else if (expectOperand || n == -2)
                        SetError(n == -2 ? "Missing '('" : "Operand expected before ')'");
                    if (n > -2)
                    {
                        PopUntilBracket(ops);
                        ops.Pop();
                        if (n >= 0)
                        {
                            Symbol fn = ops.Pop();
                            fn.m_value = n;
                            m_postfix.Add(fn);
                        }
                    }
                    expectOperand = false;
                }
                else if (expectOperand)
                {
                    // prefix sign
                    if (s.m_name == "-")
                        ops.Push(new Symbol() { m_name = UnaryMinus, m_type = SymbolType.Operator });
                    else if (s.m_name != "+")
                        SetError("Operand expected before '" + s.m_name + "'");
                }
                else
                {
                    // Left-associative operators pop those of equal or higher precedence, so 2-3-4
                    // gives 2 3 - 4 - = -5. "^" pops only strictly higher ones, so 2^3^2 gives 2 3
                    // 2 ^ ^ = 2^9 = 512. Brackets stop the popping because they are not of type
                    // Operator.
                    int p = Precedence(s.m_name);
                    while (ops.Count > 0 && ops.Peek().m_type == SymbolType.Operator
                        && (Precedence(ops.Peek().m_name) > p || (Precedence(ops.Peek().m_name) == p && s.m_name != "^")))
                        m_postfix.Add(ops.Pop());
                    ops.Push(s);
                    expectOperand = true;
                }

                if (m_error)
                    return;
                prev = s;
            }

            // An empty expression, a trailing operator or function name, or an unclosed bracket is
            // an error; only otherwise are the waiting operators flushed.
            if (prev.m_type == SymbolType.Function || expectOperand)
                SetError("Unexpected end of expression");
            else if (argCounts.Count > 0)
                SetError("Missing ')'");
            else
                while (ops.Count > 0)
                    m_postfix.Add(ops.Pop());
        }

        public void EvaluatePostfix()
        {
            m_result = 0;
            if (m_error)
                return;

            Stack<double> st = new Stack<double>();
            foreach (Symbol s in m_postfix)
            {
                // A function needs the argument count stored by Infix2Postfix, unary minus one
                // operand, other operators two; the check keeps every pop off an empty stack.
                int need = s.m_type == SymbolType.Function ? (int)s.m_value
                    : s.m_type == SymbolType.Operator ? (s.m_name == UnaryMinus ? 1 : 2) : 0;
                if (st.Count < need)
                {
                    SetError("Invalid expression");
                    return;
                }

                double a, b;
                if (s.m_type == SymbolType.Value)
                    st.Push(s.m_value);
                else if (s.m_type == SymbolType.Variable)
                {
                    if (m_values.TryGetValue(s.m_name, out a))
                        st.Push(a);
                    else
                        SetError("Unknown variable " + s.m_name);
                }
                else if (s.m_type == SymbolType.Function)
                {
                    object[] args = new object[need];
                    // Filling from the end puts the first written argument in args[0].
                    for (int k = need - 1; k >= 0; k--)
                        args[k] = st.Pop();
                    st.Push(CallFunction(s.m_name, args));
                }
                else if (s.m_name == UnaryMinus)
                    st.Push(-st.Pop());
                else
                {
                    b = st.Pop();
                    a = st.Pop();
                    switch (s.m_name)
                    {
                        case "+": st.Push(a + b); break;
                        case "-": st.Push(a - b); break;
                        case "*": st.Push(a * b); break;
                        case "^": st.Push(Math.Pow(a, b)); break;
                        default:
                            // Both "/" and "%" land here. After a division by zero the pushed
                            // value is never used, because the pass returns at the error check
                            // below.
                            if (b == 0)
                                SetError("Division by zero");
                            st.Push(s.m_name == "/" ? a / b : a % b);
                            break;
                    }
                }
                if (m_error)
                    return;
            }

            // Exactly one value must remain. NaN or infinity, for example Math.Pow(0, -1) from
            // 0^-1, is reported as an error and not returned.
            if (st.Count != 1)
                SetError("Invalid expression");
            else if (double.IsNaN(st.Peek()) || double.IsInfinity(st.Peek()))
                SetError("Result is not a finite number");
            else
                m_result = st.Pop();
        }

        /// <summary>
        /// A Symbol of type Error from the delegate sets the error with its m_name as text, or a
        /// generic text when that is empty. An exception is caught and reported after the function
        /// name. In both cases EvaluatePostfix stops right after the push.
        /// </summary>
        private double CallFunction(string name, object[] args)
        {
            if (DefaultFunctionEvaluation == null)
            {
                SetError("Unknown function " + name);
                return 0;
            }
            try
            {
                Symbol r = DefaultFunctionEvaluation(name, args);
                if (r.m_type == SymbolType.Error)
                    SetError(String.IsNullOrEmpty(r.m_name) ? "Error in function " + name : r.m_name);
                return r.m_value;
            }
            catch (Exception ex)
            {
                SetError(name + ": " + ex.Message);
                return 0;
            }
        }

        /// <summary>
        /// Each "(" is pushed on both ops and argCounts, and callers come here only when argCounts
        /// is not empty, so a bracket is always there to stop at.
        /// </summary>
        private void PopUntilBracket(Stack<Symbol> ops)
        {
            while (ops.Peek().m_type != SymbolType.Bracket)
                m_postfix.Add(ops.Pop());
        }

        /// <summary>
        /// "^" binds above unary minus, so -x^2 gives x 2 ^ ~ = -(x^2), while -2*3 pops the minus
        /// first and gives (-2)*3. "+" and "-" fall to 1.
        /// </summary>
        private static int Precedence(string op)
        {
            switch (op)
            {
                case "^": return 4;
                case UnaryMinus: return 3;
                case "*": case "/": case "%": return 2;
                default: return 1;
            }
        }

        private static void Add(List<Symbol> list, string name, double value, SymbolType type)
        {
            list.Add(new Symbol() { m_name = name, m_value = value, m_type = type });
        }

        /// <summary>
        /// Each step stops at its next error check, so the description normally holds the first
        /// failure.
        /// </summary>
        private void SetError(string description)
        {
            m_error = true;
            m_errorDescription = description;
        }
    }
}
