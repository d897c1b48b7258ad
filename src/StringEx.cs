/*
 * Wraps a StringBuilder so it can be used like a mutable string. The + operators append to the
 * left operand in place and return that same object, while the & operators copy the text first and
 * append to the copy. Equality, hashing and the string helpers all work on the current text, taken
 * through ToString. It converts implicitly to string (a copy of the text) and to StringBuilder
 * (the internal builder itself).
 */
using System;
using System.Text;

    //最適化StringBuilder
    public class StringEx : ICloneable, IEquatable<StringEx>
    {
        int _hash;
        StringBuilder _builder = new StringBuilder();

        public StringEx()
        {
            _hash = CRandom.Inst.Next(int.MaxValue);
        }

        public StringEx(string text)
        {
            _builder.Append(text);
            _hash = CRandom.Inst.Next(int.MaxValue);
        }

        public StringEx(StringBuilder text)
        {
            // The text is copied through ToString, so the new builder does not share state with
            // the argument; Clone and the & operators rely on this.
            _builder.Append(text.ToString());
            _hash = CRandom.Inst.Next(int.MaxValue);
        }

        public char this[int i]
        {
            get { return _builder[i]; }
            set { _builder[i] = value; }
        }

        public int Length
        {
            get { return _builder.Length; }
        }

        /// <summary>
        /// True for a null reference or a length of 0.
        /// </summary>
        public static bool IsNullOrEmpty(StringEx value)
        {
            if (ReferenceEquals(value, null) || value.Length == 0)
            {
                return true;
            }

            return false;
        }

        /// <summary>
        /// Returns an independent copy holding the same text.
        /// </summary>
        public object Clone() { return new StringEx(_builder); }

        /// <summary>
        /// Returns the internal builder, not a copy, so changes made through it change this object.
        /// </summary>
        public StringBuilder ToStringBuilder() { return _builder; }

        public override string ToString() { return _builder.ToString(); }


        public override bool Equals(object obj)
        {
            Type objType = null;
            // Only the exact types StringEx and string can match here; a StringBuilder gives
            // false, although operator == compares its text.
            if (obj == null || ((objType = obj.GetType()) != typeof(StringEx) && objType != typeof(string)))
            {
                return false;
            }

            // The casts select the typed == overloads, which compare text.
            if (objType == typeof(StringEx)) { return this == (StringEx)obj; }
            if (objType == typeof(string)) { return this == (string)obj; }

            return false;
        }

        public bool Equals(StringEx other)
        {
            if ((object)other == null) { return false; }
            return this == other;
        }

        /// <summary>
        /// The hash follows the current text, so a value must not be changed while it is a key in a
        /// hash-based collection.
        /// </summary>
        public override int GetHashCode() { return _builder.ToString().GetHashCode(); }

        /// <summary>
        /// Builds the result one char at a time; any index out of range is caught and gives null.
        /// For "abcdef", (2, 3) gives "cde", (4, 5) gives null and a length of 0 gives "".
        /// </summary>
        public string SubString(int startIndex, int length)
        {
            StringEx backUp = new StringEx();
            try
            {
                for (int i = startIndex; i < startIndex + length; i++)
                {
                    backUp += _builder[i];
                }
                return backUp.ToString();
            }
            catch { return null; }
        }

        public void Insert(int startIndex, string data) { _builder.Insert(startIndex, data); }
        public void Insert(int startIndex, StringEx data) { _builder.Insert(startIndex, data.ToString()); }
        public void Insert(int startIndex, StringBuilder data) { _builder.Insert(startIndex, data.ToString()); }
        /// <summary>
        /// Searches a fresh string snapshot, not the builder.
        /// </summary>
        public int IndexOf(string value, int startIndex = 0) { return _builder.ToString().IndexOf(value, startIndex); }

        public void Remove(int startIndex, int length) { _builder.Remove(startIndex, length); }

        public void Clear() { _builder.Remove(0, _builder.Length); }

        /// <summary>
        /// Changes this object and returns it so calls can be chained.
        /// </summary>
        public StringEx Replace(char oldChar, char newChar)
        {
            _builder.Replace(oldChar, newChar);
            return this;
        }

        public StringEx Replace(string oldValue, string newValue)
        {
            _builder.Replace(oldValue, newValue);
            return this;
        }


        public string[] Split(string value, StringSplitOptions option)
        {
            return _builder.ToString().Split(new string[] { value }, option);
        }

        public string[] Split(string[] value, StringSplitOptions option)
        {
            return _builder.ToString().Split(value, option);
        }

        /// <summary>
        /// True when the first match is at index 0; IndexOf returns 0 for an empty value, so ""
        /// gives true.
        /// </summary>
        public bool StartWith(string value)
        {
            return _builder.ToString().IndexOf(value) == 0;
        }

        public string ToLower() { return _builder.ToString().ToLower(); }
        public string ToUpper() { return _builder.ToString().ToUpper(); }

        public bool Contains(string msg) { return _builder.ToString().Contains(msg); }

        #region 演算子 +
        /// <summary>
        /// These change src itself: after b = a + "x", a and b are the same object holding the
        /// longer text.
        /// </summary>
        public static StringEx operator +(StringEx src, string textSrc) { src._builder.Append(textSrc); return src; }
        public static StringEx operator +(StringEx src, char textSrc) { src._builder.Append(textSrc); return src; }
        public static StringEx operator +(StringEx src, StringEx textSrc) { src._builder.Append(textSrc.ToString()); return src; }
        public static StringEx operator +(StringEx src, int value) { src._builder.Append(value); return src; }
        public static StringEx operator +(StringEx src, uint value) { src._builder.Append(value); return src; }
        public static StringEx operator +(StringEx src, float value) { src._builder.Append(value); return src; }
        public static StringEx operator +(StringEx src, bool value) { src._builder.Append(value); return src; }
        public static StringEx operator +(StringEx src, long value) { src._builder.Append(value); return src; }
        public static StringEx operator +(StringEx src, ulong value) { src._builder.Append(value); return src; }
        public static StringEx operator +(StringEx src, double value) { src._builder.Append(value); return src; }
        public static StringEx operator +(StringEx src, short value) { src._builder.Append(value); return src; }
        public static StringEx operator +(StringEx src, byte value) { src._builder.Append(value); return src; }
        /// <summary>
        /// A null value appends nothing and returns src unchanged.
        /// </summary>
        public static StringEx operator +(StringEx src, object value)
        {
            if (value != null)
            {
                src._builder.Append(value.ToString());
            }
            return src;
        }
        #endregion

        #region 演算子 &(足し算)
        /// <summary>
        /// Each &amp; overload copies src and uses + on the copy, so src is left as it was.
        /// </summary>
        public static StringEx operator &(StringEx src, string textSrc) { StringEx backup = new StringEx(src._builder); backup += textSrc; return backup; }
        public static StringEx operator &(StringEx src, char textSrc) { StringEx backup = new StringEx(src._builder); backup += textSrc; return backup; }
        public static StringEx operator &(StringEx src, StringEx textSrc) { StringEx backup = new StringEx(src._builder); backup += textSrc; return backup; }
        public static StringEx operator &(StringEx src, short value) { StringEx backup = new StringEx(src._builder); backup += value; return backup; }
        public static StringEx operator &(StringEx src, int value) { StringEx backup = new StringEx(src._builder); backup += value; return backup; }
        public static StringEx operator &(StringEx src, long value) { StringEx backup = new StringEx(src._builder); backup += value; return backup; }
        public static StringEx operator &(StringEx src, bool value) { StringEx backup = new StringEx(src._builder); backup += value; return backup; }
        public static StringEx operator &(StringEx src, float value) { StringEx backup = new StringEx(src._builder); backup += value; return backup; }
        public static StringEx operator &(StringEx src, double value) { StringEx backup = new StringEx(src._builder); backup += value; return backup; }
        public static StringEx operator &(StringEx src, ulong value) { StringEx backup = new StringEx(src._builder); backup += value; return backup; }
        public static StringEx operator &(StringEx src, uint value) { StringEx backup = new StringEx(src._builder); backup += value; return backup; }
        public static StringEx operator &(StringEx src, object value)
        {
            if (value == null)
            {
                // A null value still returns a new copy, not src.
                return new StringEx(src.ToString());
            }

            StringEx backup = new StringEx(src._builder);
            backup += value;
            return backup;
        }
        #endregion

        /// <summary>
        /// Chosen when the right operand is typed as object. Only string and StringBuilder are
        /// compared by text; a StringEx passed as object is equal only when it is the same
        /// reference.
        /// </summary>
        public static bool operator ==(StringEx src, object obj)
        {
            if (ReferenceEquals(src, obj))
            {
                return true;
            }

            if ((object)src == null || obj == null)
            {
                return false;
            }

            Type type = obj.GetType();
            if (type == typeof(string))
            {
                // The cast selects the string overload, which compares text.
                return src == (string)obj;
            }
            else if (type == typeof(StringBuilder))
            {
                return src.ToString() == ((StringBuilder)obj).ToString();
            }

            return false;
        }
        /// <summary>
        /// Mirrors the object overload of ==, with each result inverted.
        /// </summary>
        public static bool operator !=(StringEx src, object obj)
        {
            if (ReferenceEquals(src, obj))
            {
                return false;
            }

            if ((object)src == null || obj == null)
            {
                return true;
            }

            Type type = obj.GetType();
            if (type == typeof(string))
            {
                return src != (string)obj;
            }
            else if (type == typeof(StringBuilder))
            {
                return src.ToString() != ((StringBuilder)obj).ToString();
            }

            return true;
        }

        public static bool operator ==(StringEx src, string textSrc)
        {
            // Two nulls are equal; a null and a non-null are not; otherwise the texts are
            // compared.
            if (ReferenceEquals(src, textSrc)) { return true; }
            if ((object)src == null || textSrc == null) { return false; }
            return src.ToString() == textSrc;
        }
        public static bool operator !=(StringEx src, string textSrc)
        {
            if (ReferenceEquals(src, textSrc)) { return false; }
            if ((object)src == null || textSrc == null) { return true; }
            return src.ToString() != textSrc;
        }

        /// <summary>
        /// Compared by text, so two distinct objects holding "ab" are equal.
        /// </summary>
        public static bool operator ==(StringEx src, StringEx textSrc)
        {
            if (ReferenceEquals(src, textSrc)) { return true; }
            if ((object)src == null || (object)textSrc == null) { return false; }

            return src.ToString() == textSrc.ToString();
        }
        public static bool operator !=(StringEx src, StringEx textSrc)
        {
            if (ReferenceEquals(src, textSrc)) { return false; }
            if ((object)src == null || (object)textSrc == null) { return true; }

            return src.ToString() != textSrc.ToString();
        }

        /// <summary>
        /// Gives null for null, otherwise a copy of the text.
        /// </summary>
        public static implicit operator string(StringEx value)
        {
            return (object)value == null ? null : value.ToString();
        }

        /// <summary>
        /// Hands out the internal builder, the same as ToStringBuilder.
        /// </summary>
        public static implicit operator StringBuilder(StringEx value)
        {
            return (object)value == null ? null : value.ToStringBuilder();
        }
    }
