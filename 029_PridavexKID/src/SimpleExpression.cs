/*
 * Parses the field comparison filter language into a tree of Expression objects and evaluates that
 * tree against a FieldDictionary of field names and values. Expression.Parse drives a recursive
 * descent: ParseExpression reads one operand, either a ParentheticalExpression or a
 * SimpleExpression of the form name, operator, quoted value. If text remains before a closing
 * parenthesis, it wraps that operand in a BooleanExpression whose right side is parsed by calling
 * ParseExpression again. Every node's Parse advances the one shared ParserContext, and syntax
 * problems surface as ParseException. Evaluate walks the finished tree, and ToString rebuilds text
 * from it.
 */
using System;

namespace Pridavex.KID {
    public abstract class Expression {
        public abstract bool Evaluate(FieldDictionary fields);

        internal abstract void Parse(ParserContext context);

        public static Expression Parse(string text) {
            ParserContext context = new ParserContext(text);
            Expression result = ParseExpression(context);
            // The whole text must be consumed; a stray closing parenthesis, where ParseExpression
            // stops, ends up here, so A = "1") is rejected.
            if (!context.IsEOF) {
                throw new ParseException("Unexpected text after the expression");
            }
            return result;
        }

        /// <summary>
        /// Grammar: a parenthesized group or a comparison, optionally followed by a boolean
        /// operator and the rest of the text. Operators chain to the right, so "a and b or c" is
        /// read as a and (b or c), with no precedence.
        /// </summary>
        internal static Expression ParseExpression(ParserContext context) {
            Expression result = null;

            context.SkipWhitespace();
            // Only an opening parenthesis selects a group; anything else must begin a comparison,
            // which in turn needs a leading letter.
            if (context.IsChar('(')) {
                result = new ParentheticalExpression();
                result.Parse(context);
            } else {
                result = new SimpleExpression();
                result.Parse(context);
            }
            context.SkipWhitespace();
            // Stopping at ")" leaves that character for the enclosing ParentheticalExpression to
            // consume; any other leftover text is taken as the start of a boolean operator.
            if (!context.IsEOF && !context.IsChar(')')) {
                result = new BooleanExpression(result);
                result.Parse(context);
            }
            context.SkipWhitespace();
            return result;
        }
    }
    public enum RelationType {
        Equals,
        NotEquals,
        LessThan,
        GreaterThan,
        LessThanEquals,
        GreaterThanEquals
    }
    public class SimpleExpression : Expression {
        private string fieldName;
        private string fieldValue;
        private RelationType relation;

        internal SimpleExpression() {
        }
        public SimpleExpression(string fieldName, RelationType relation, string fieldValue) {
            this.fieldName = fieldName;
            this.relation = relation;
            this.fieldValue = fieldValue;
        }

        private bool NotWhitespace(char c) {
            return !Char.IsWhiteSpace(c);
        }
        private bool NotQuote(char c) {
            return c != '"';
        }

        internal override void Parse(ParserContext context) {
            // Expect a field name which starts with an alphanumeric and is followed by
            // zero or more alphanumerics
            if (!context.IsChar(Char.IsLetter)) {
                throw new ParseException("A field name must start with a letter");
            }
            // Names are letters and digits only, so Cust_Name stops at the underscore, and "_Name"
            // is then rejected as an unrecognized operator.
            fieldName = context.ParseToken(Char.IsLetterOrDigit);
            context.SkipWhitespace();


            // A "!" followed by anything other than "=" ends in an unrecognized operator error.
            if (context.IsChar('!')) {
                if (!context.NextChar() || !context.IsChar('=')) {
                    string token = context.ParseToken(NotWhitespace);
                    throw new ParseException("Unrecognized operator '!" + token + "'");
                }
                relation = RelationType.NotEquals;
                context.NextChar();
            } else if (context.IsChar('<')) {
                // A lone "<" or ">" means a strict comparison; a following "=" is consumed to form
                // "<=" or ">=".
                if (context.NextChar() && context.IsChar('=')) {
                    context.NextChar();
                    relation = RelationType.LessThanEquals;
                } else {
                    relation = RelationType.LessThan;
                }
            } else if (context.IsChar('>')) {
                if (context.NextChar() && context.IsChar('=')) {
                    context.NextChar();
                    relation = RelationType.GreaterThanEquals;
                } else {
                    relation = RelationType.GreaterThan;
                }
            } else if (context.IsChar('=')) {
                // A single "=" is equality; "==" is not an operator, because the second "=" fails
                // the opening-quote test below.
                relation = RelationType.Equals;
                context.NextChar();
            } else {
                string token = context.ParseToken(NotWhitespace);
                throw new ParseException("Unrecognized operator '" + token + "'");
            }
            context.SkipWhitespace();

            if (!context.IsChar('\"')) {
                // The value must follow the operator after optional whitespace and open with a
                // double quote; single quotes are rejected.
                throw new ParseException("Field value does not start with a double quote ('\"')");
            }
            if (!context.NextChar()) {
                context.CheckEOF();
            }
            // The value runs to the next double quote with no escape, so it can never contain a
            // quote; "" gives an empty string.
            fieldValue = context.IsChar('\"') ? String.Empty : context.ParseToken(NotQuote);
            context.CheckEOF();
            // Moving past the closing quote lets the caller see the text after the value.
            context.NextChar();
        }
        public override bool Evaluate(FieldDictionary fields) {
            string actualValue;
            // A field missing from the dictionary makes every relation false, NotEquals included.
            bool result = fields.TryGetValue(fieldName, out actualValue);

            if (result) {
                switch (relation) {
                    case RelationType.Equals:
                        // String.Compare compares text, not numbers, case-sensitively under the
                        // current culture: with Priority = "10", the filter Priority < "9" is true
                        // because "1" sorts before "9".
                        result = String.Compare(actualValue, fieldValue) == 0;
                        break;
                    case RelationType.GreaterThan:
                        result = String.Compare(actualValue, fieldValue) >  0;
                        break;
                    case RelationType.GreaterThanEquals:
                        result = String.Compare(actualValue, fieldValue) >= 0;
                        break;
                    case RelationType.LessThan:
                        result = String.Compare(actualValue, fieldValue) <  0;
                        break;
                    case RelationType.LessThanEquals:
                        result = String.Compare(actualValue, fieldValue) <= 0;
                        break;
                    case RelationType.NotEquals:
                        result = String.Compare(actualValue, fieldValue) != 0;
                        break;
                    default:
                        throw new ApplicationException("Unhandled relation type " + relation.ToString());
                }
            }
            return result;
        }
        public override string ToString() {
            string result;

            switch (relation) {
                case RelationType.Equals:
                    result = " = ";
                    break;
                case RelationType.GreaterThan:
                    result = " > ";
                    break;
                case RelationType.GreaterThanEquals:
                    result = " >= ";
                    break;
                case RelationType.LessThan:
                    result = " < ";
                    break;
                case RelationType.LessThanEquals:
                    result = " <= ";
                    break;
                case RelationType.NotEquals:
                    result = " != ";
                    break;
                default:
                    throw new ApplicationException("Unhandled relation type " + relation.ToString());
            }
            // The value is written without its surrounding quotes.
            return fieldName + result + fieldValue;
        }
    }
    public enum OperatorType {
        And,
        Or,
        Xor
    }
    public class BooleanExpression : Expression {
        private Expression left;
        private OperatorType relation;
        private Expression right;

        internal BooleanExpression(Expression left) {
            this.left = left;
        }
        public BooleanExpression(Expression left, OperatorType relation, Expression right) {
            this.left = left;
            this.relation = relation;
            this.right = right;
        }
        internal override void Parse(ParserContext context) {
            // The operator is a run of letters matched ignoring case; symbols such as "&&" give an
            // empty token and an invalid operator error.
            string token = context.ParseToken(Char.IsLetter);

            if (token.Equals("and", StringComparison.InvariantCultureIgnoreCase)) {
                relation = OperatorType.And;
            } else if (token.Equals("or", StringComparison.InvariantCultureIgnoreCase)) {
                relation = OperatorType.Or;
            } else if (token.Equals("xor", StringComparison.InvariantCultureIgnoreCase)) {
                relation = OperatorType.Xor;
            } else {
                throw new ParseException("Invalid boolean operator '" + token + "'");
            }
            // Parsing the rest recursively lets the right side itself be another
            // BooleanExpression.
            right = Expression.ParseExpression(context);
        }
        public override bool Evaluate(FieldDictionary fields) {
            bool result;

            // And and Or skip the right side once the left decides the result, while Xor always
            // evaluates both. Because of the right grouping, A = "1" and B = "2" or C = "3" is
            // false whenever A does not match, even if C does.
            switch (relation) {
                case OperatorType.And:
                    result = left.Evaluate(fields) && right.Evaluate(fields);
                    break;
                case OperatorType.Or:
                    result = left.Evaluate(fields) || right.Evaluate(fields);
                    break;
                case OperatorType.Xor:
                    result = left.Evaluate(fields) ^  right.Evaluate(fields);
                    break;
                default:
                    throw new ApplicationException("Unhandled boolean operator " + relation.ToString());
            }
            return result;
        }
        public override string ToString() {
            string result;

            switch (relation) {
                case OperatorType.And:
                    result = left.ToString() + " and " + right.ToString();
                    break;
                case OperatorType.Or:
                    result = left.ToString() + " or " + right.ToString();
                    break;
                case OperatorType.Xor:
                    result = left.ToString() + " xor " + right.ToString();
                    break;
                default:
                    throw new ApplicationException("Unhandled boolean operator " + relation.ToString());
            }
            return result;
        }
    }
    public class ParentheticalExpression : Expression {
        private Expression inner;

        internal ParentheticalExpression() {
        }
        public ParentheticalExpression(Expression expression) {
            inner = expression;
        }
        internal override void Parse(ParserContext context) {
            // This skips the "(" that ParseExpression saw; the inner ParseExpression returns at
            // the matching ")" with whitespace already skipped.
            context.NextChar();
            inner = Expression.ParseExpression(context);
            // An inner expression not followed by ")" is rejected here; otherwise the closing
            // parenthesis is consumed.
            if (!context.IsChar(')')) {
                throw new ParseException("Closing parenthesis ) expected");
            }
            context.NextChar();
        }
        public override bool Evaluate(FieldDictionary fields) {
            return inner.Evaluate(fields);
        }
        public override string ToString() {
            // The parentheses are written back so the printed grouping matches the tree.
            return "(" + inner.ToString() + ")";
        }
    }
}
