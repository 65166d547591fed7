// Stand-in for the DevExpress criteria-language parser behind CriteriaOperator.Parse.
namespace DevExpress.Data.Filtering
{
    using System;
    using System.Collections.Generic;
    using System.Globalization;
    using System.Linq;
    using DevExpress.Data.Filtering.Exceptions;

    /// <summary>Recursive-descent reader of one criteria string (the language is listed on CriteriaOperator).</summary>
    internal sealed class CriteriaParser
    {
        private static readonly Dictionary<string, FunctionOperatorType> Functions =
            Enum.GetValues(typeof(FunctionOperatorType)).Cast<FunctionOperatorType>().ToDictionary(f => f.ToString(), StringComparer.OrdinalIgnoreCase);

        private readonly string text;
        private readonly object[] parameters;
        private int position;
        private int nextParameter;

        internal CriteriaParser(string text, object[] parameters)
        {
            this.text = text ?? string.Empty;
            this.parameters = parameters ?? new object[0];
        }

        internal CriteriaOperator Parse()
        {
            this.SkipSpace();
            if (this.AtEnd)
            {
                return null;
            }

            CriteriaOperator result = this.ParseOr();
            this.SkipSpace();
            if (!this.AtEnd)
            {
                throw this.Error("Unexpected text");
            }

            return result;
        }

        private bool AtEnd
        {
            get { return this.position >= this.text.Length; }
        }

        private CriteriaOperator ParseOr()
        {
            CriteriaOperator left = this.ParseAnd();
            while (this.TakeWord("or") || this.TakeSymbol("||"))
            {
                left = Join(GroupOperatorType.Or, left, this.ParseAnd());
            }

            return left;
        }

        private CriteriaOperator ParseAnd()
        {
            CriteriaOperator left = this.ParseNot();
            while (this.TakeWord("and") || this.TakeSymbol("&&"))
            {
                left = Join(GroupOperatorType.And, left, this.ParseNot());
            }

            return left;
        }

        private static CriteriaOperator Join(GroupOperatorType type, CriteriaOperator left, CriteriaOperator right)
        {
            GroupOperator group = left as GroupOperator;
            return group != null && group.OperatorType == type
                ? new GroupOperator(type, group.Operands.Concat(new[] { right }).ToArray())
                : new GroupOperator(type, left, right);
        }

        private CriteriaOperator ParseNot()
        {
            if (this.TakeWord("not") || (this.PeekSymbol("!") && !this.PeekSymbol("!=") && this.TakeSymbol("!")))
            {
                return new UnaryOperator(UnaryOperatorType.Not, this.ParseNot());
            }

            return this.ParseComparison();
        }

        private CriteriaOperator ParseComparison()
        {
            CriteriaOperator left = this.ParsePrimary();
            string[] symbols = { "==", "=", "<>", "!=", "<=", ">=", "<", ">" };
            BinaryOperatorType[] types = { BinaryOperatorType.Equal, BinaryOperatorType.Equal, BinaryOperatorType.NotEqual, BinaryOperatorType.NotEqual, BinaryOperatorType.LessOrEqual, BinaryOperatorType.GreaterOrEqual, BinaryOperatorType.Less, BinaryOperatorType.Greater };
            for (int i = 0; i < symbols.Length; i++)
            {
                if (this.TakeSymbol(symbols[i]))
                {
                    return new BinaryOperator(left, this.ParsePrimary(), types[i]);
                }
            }

            if (this.TakeWord("is"))
            {
                bool negated = this.TakeWord("not");
                this.ExpectWord("null");
                CriteriaOperator isNull = new UnaryOperator(UnaryOperatorType.IsNull, left);
                return negated ? new UnaryOperator(UnaryOperatorType.Not, isNull) : isNull;
            }

            int start = this.position;
            bool not = this.TakeWord("not");
            CriteriaOperator result;
            if (this.TakeWord("like"))
            {
                result = new BinaryOperator(left, this.ParsePrimary(), BinaryOperatorType.Like);
            }
            else if (this.TakeWord("in"))
            {
                result = new InOperator(left, this.ParseArguments().ToArray());
            }
            else if (this.TakeWord("between"))
            {
                List<CriteriaOperator> range = this.ParseArguments();
                if (range.Count != 2)
                {
                    throw this.Error("Between takes two values");
                }

                result = new BetweenOperator(left, range[0], range[1]);
            }
            else
            {
                this.position = start;
                return left;
            }

            return not ? new UnaryOperator(UnaryOperatorType.Not, result) : result;
        }

        /// <summary>
        /// Arithmetic (+, -, *, /, %) is not parsed in this stub, unlike the DevExpress criteria
        /// language. A leading minus is read only as part of a number literal, so text such as [A]
        /// + 1 or -[A] throws here.
        /// </summary>
        private CriteriaOperator ParsePrimary()
        {
            this.SkipSpace();
            if (this.AtEnd)
            {
                throw this.Error("Unexpected end of criteria");
            }

            char c = this.text[this.position];
            if (c == '(')
            {
                this.position++;
                CriteriaOperator inner = this.ParseOr();
                this.ExpectSymbol(")");
                return inner;
            }

            if (c == '?')
            {
                this.position++;
                if (this.nextParameter >= this.parameters.Length)
                {
                    throw this.Error("More ? than parameters");
                }

                return new OperandValue(this.parameters[this.nextParameter++]);
            }

            // DevExpress also reads a collection property followed by a bracketed condition and an
            // aggregate, as in [Orders][[Amount] > 5].Count(). This stub takes a bracketed name
            // only as a plain property, so a second bracket after it makes Parse throw "Unexpected
            // text".
            if (c == '[')
            {
                int end = this.text.IndexOf(']', this.position);
                if (end < 0)
                {
                    throw this.Error("Missing ]");
                }

                string name = this.text.Substring(this.position + 1, end - this.position - 1);
                this.position = end + 1;
                return new OperandProperty(name);
            }

            if (c == '\'')
            {
                return new OperandValue(this.ReadQuoted());
            }

            if (c == '#' || c == '{')
            {
                char close = c == '#' ? '#' : '}';
                int end = this.text.IndexOf(close, this.position + 1);
                if (end < 0)
                {
                    throw this.Error("Missing " + close);
                }

                string inner = this.text.Substring(this.position + 1, end - this.position - 1);
                this.position = end + 1;
                try
                {
                    return new OperandValue(c == '#' ? (object)DateTime.Parse(inner, CultureInfo.InvariantCulture) : new Guid(inner));
                }
                catch (FormatException ex)
                {
                    throw new CriteriaParserException(string.Format("'{0}' is not a {1}: {2}", inner, c == '#' ? "date" : "Guid", ex.Message));
                }
            }

            if (char.IsDigit(c) || ((c == '-' || c == '.') && this.position + 1 < this.text.Length && char.IsDigit(this.text[this.position + 1])))
            {
                return new OperandValue(this.ReadNumber());
            }

            if (char.IsLetter(c) || c == '_')
            {
                string word = this.ReadWord();
                switch (word.ToLowerInvariant())
                {
                    case "true": return new OperandValue(true);
                    case "false": return new OperandValue(false);
                    case "null": return new OperandValue(null);
                }

                this.SkipSpace();
                if (this.PeekSymbol("("))
                {
                    List<CriteriaOperator> arguments = this.ParseArguments();
                    FunctionOperatorType function;
                    if (string.Equals(word, "Count", StringComparison.OrdinalIgnoreCase) && arguments.Count == 0)
                    {
                        return new AggregateOperand(Aggregate.Count);
                    }

                    // Function names that DevExpress accepts, such as Iif or Len, throw here,
                    // because only the seven FunctionOperatorType names, and Count with no
                    // arguments, are known.
                    if (!Functions.TryGetValue(word, out function))
                    {
                        throw this.Error("Unknown function " + word);
                    }

                    return new FunctionOperator(function, arguments.ToArray());
                }

                return new OperandProperty(word);
            }

            throw this.Error("Unexpected '" + c + "'");
        }

        private List<CriteriaOperator> ParseArguments()
        {
            this.ExpectSymbol("(");
            List<CriteriaOperator> list = new List<CriteriaOperator>();
            if (this.TakeSymbol(")"))
            {
                return list;
            }

            do
            {
                list.Add(this.ParseOr());
            }
            while (this.TakeSymbol(","));

            this.ExpectSymbol(")");
            return list;
        }

        private string ReadQuoted()
        {
            var builder = new System.Text.StringBuilder();
            this.position++;
            while (true)
            {
                if (this.AtEnd)
                {
                    throw this.Error("Missing closing quote");
                }

                char c = this.text[this.position++];
                if (c == '\'')
                {
                    if (this.position < this.text.Length && this.text[this.position] == '\'')
                    {
                        this.position++;
                    }
                    else
                    {
                        return builder.ToString();
                    }
                }

                builder.Append(c);
            }
        }

        private object ReadNumber()
        {
            int start = this.position;
            if (this.text[this.position] == '-')
            {
                this.position++;
            }

            while (!this.AtEnd && (char.IsDigit(this.text[this.position]) || this.text[this.position] == '.'))
            {
                this.position++;
            }

            string number = this.text.Substring(start, this.position - start);
            char suffix = this.AtEnd ? ' ' : char.ToLowerInvariant(this.text[this.position]);
            if ("mfdl".IndexOf(suffix) >= 0)
            {
                this.position++;
            }

            CultureInfo invariant = CultureInfo.InvariantCulture;
            switch (suffix)
            {
                case 'm': return decimal.Parse(number, invariant);
                case 'f': return float.Parse(number, invariant);
                case 'd': return double.Parse(number, invariant);
                case 'l': return long.Parse(number, invariant);
            }

            int asInt;
            long asLong;
            if (number.IndexOf('.') >= 0)
            {
                return double.Parse(number, invariant);
            }

            return int.TryParse(number, NumberStyles.Integer, invariant, out asInt) ? (object)asInt
                : long.TryParse(number, NumberStyles.Integer, invariant, out asLong) ? (object)asLong : decimal.Parse(number, invariant);
        }

        private string ReadWord()
        {
            int start = this.position;
            while (!this.AtEnd && (char.IsLetterOrDigit(this.text[this.position]) || this.text[this.position] == '_' || this.text[this.position] == '.'))
            {
                this.position++;
            }

            return this.text.Substring(start, this.position - start);
        }

        private bool TakeWord(string word)
        {
            this.SkipSpace();
            int end = this.position + word.Length;
            if (end <= this.text.Length
                && string.Compare(this.text, this.position, word, 0, word.Length, StringComparison.OrdinalIgnoreCase) == 0
                && (end == this.text.Length || !(char.IsLetterOrDigit(this.text[end]) || this.text[end] == '_')))
            {
                this.position = end;
                return true;
            }

            return false;
        }

        private void ExpectWord(string word)
        {
            if (!this.TakeWord(word))
            {
                throw this.Error("Expected " + word);
            }
        }

        private bool PeekSymbol(string symbol)
        {
            this.SkipSpace();
            return string.CompareOrdinal(this.text, this.position, symbol, 0, symbol.Length) == 0;
        }

        private bool TakeSymbol(string symbol)
        {
            if (this.PeekSymbol(symbol))
            {
                this.position += symbol.Length;
                return true;
            }

            return false;
        }

        private void ExpectSymbol(string symbol)
        {
            if (!this.TakeSymbol(symbol))
            {
                throw this.Error("Expected " + symbol);
            }
        }

        private void SkipSpace()
        {
            while (!this.AtEnd && char.IsWhiteSpace(this.text[this.position]))
            {
                this.position++;
            }
        }

        private CriteriaParserException Error(string message)
        {
            return new CriteriaParserException(string.Format("{0} at position {1} in criteria '{2}'.", message, this.position, this.text));
        }
    }
}
