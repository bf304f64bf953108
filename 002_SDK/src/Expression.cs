using System;
using System.Collections.Generic;
using System.Globalization;

/// <summary>
/// A formula such as "50 + 25*(R*3+L^1.3)": + - * /, ^ (power), parentheses, unary minus, numbers
/// and named arguments (declared on the field with [ExpressionArgument]).
/// </summary>
[Serializable]
public class Expression
{
    public string formula;

    public Expression(string _formula)
    {
        formula = _formula;
    }

    /// <summary>
    /// Value of the formula with these arguments; 0 for an empty formula.
    /// Throws FormatException on a syntax error and KeyNotFoundException on an unknown name.
    /// </summary>
    public float Evaluate(IDictionary<string, float> _arguments)
    {
        if (string.IsNullOrEmpty(formula))
            return 0;

        int position = 0;
        float value = Sum(_arguments, ref position);
        if (Next(ref position) != '\0')
            throw Error(position);
        return value;
    }

    char Next(ref int _position)
    {
        while (_position < formula.Length && char.IsWhiteSpace(formula[_position]))
            _position++;
        return _position < formula.Length ? formula[_position] : '\0';
    }

    float Sum(IDictionary<string, float> _arguments, ref int _position)
    {
        float value = Product(_arguments, ref _position);
        for (char op = Next(ref _position); op == '+' || op == '-'; op = Next(ref _position))
        {
            _position++;
            float right = Product(_arguments, ref _position);
            value = op == '+' ? value + right : value - right;
        }
        return value;
    }

    float Product(IDictionary<string, float> _arguments, ref int _position)
    {
        float value = Power(_arguments, ref _position);
        for (char op = Next(ref _position); op == '*' || op == '/'; op = Next(ref _position))
        {
            _position++;
            float right = Power(_arguments, ref _position);
            value = op == '*' ? value * right : value / right;
        }
        return value;
    }

    /// <summary>
    /// Unary minus and ^ (right-associative, binding tighter than the minus: -2^2 = -4).
    /// </summary>
    float Power(IDictionary<string, float> _arguments, ref int _position)
    {
        if (Next(ref _position) == '-')
        {
            _position++;
            return -Power(_arguments, ref _position);
        }
        float value = Operand(_arguments, ref _position);
        if (Next(ref _position) != '^')
            return value;
        _position++;
        return (float)Math.Pow(value, Power(_arguments, ref _position));
    }

    float Operand(IDictionary<string, float> _arguments, ref int _position)
    {
        char c = Next(ref _position);
        int start = _position;
        if (c == '(')
        {
            _position++;
            float value = Sum(_arguments, ref _position);
            if (Next(ref _position) != ')')
                throw Error(_position);
            _position++;
            return value;
        }
        if (char.IsDigit(c) || c == '.')
        {
            while (_position < formula.Length && (char.IsDigit(formula[_position]) || formula[_position] == '.'))
                _position++;
            float number;
            if (!float.TryParse(formula.Substring(start, _position - start), NumberStyles.AllowDecimalPoint, CultureInfo.InvariantCulture, out number))
                throw Error(start);
            return number;
        }
        if (char.IsLetter(c))
        {
            while (_position < formula.Length && char.IsLetterOrDigit(formula[_position]))
                _position++;
            string name = formula.Substring(start, _position - start);
            float value;
            if (!_arguments.TryGetValue(name, out value))
                throw new KeyNotFoundException(string.Format("Expression \"{0}\": unknown name \"{1}\"", formula, name));
            return value;
        }
        throw Error(_position);
    }

    FormatException Error(int _position)
    {
        return new FormatException(string.Format("Expression \"{0}\": syntax error at {1}", formula, _position));
    }
}
