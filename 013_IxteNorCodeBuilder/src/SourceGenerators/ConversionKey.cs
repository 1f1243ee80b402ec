/*
 * Describes one command-line style option. It holds a short and a long switch name, the text
 * value, a comment, a property name, a target and an owner, plus a flag that marks whether the
 * option still has its default. Both parameterised constructors go through SetCommonParams, which
 * keeps the empty-string defaults when an argument is null. The Key and LongKey getters add the
 * dash prefixes when read, so the stored names stay bare. OriginalValue falls back to the string
 * Value until an object is assigned.
 */
namespace IxteNor.CodeBuilder.SourceGenerators
{
    public class ConversionKey
    {
        private const string KEY_PREFIX = "-";
        private const string LONG_KEY_PREFIX = "--";

        #region Fields (10) 

        private KeyOwner _keyOwner;

        private string _key = "";
        private string _longKey = "";
        private object _originalValue;
        private string _value = "";
        private string _comment = "";
        private bool _isDefault = true;
        private string _propertyName = "";
        private string _type;

        private Source _sourceTarget;

        #endregion 

        #region Constructors 

        /// <summary>
        /// Leaves every string field empty, Type and SourceTarget null and KeyOwner unset, with
        /// IsDefault true.
        /// </summary>
        public ConversionKey()
        {
            IsDefault = true;
        }

        public ConversionKey(string key, string longKey, string propertyName, Source sourceTarget, string comment)
        {
            SetCommonParams(key, longKey, propertyName, sourceTarget, comment);
        }

        /// <summary>
        /// The parameterFormat argument is stored as PropertyName, the same way the other
        /// constructor stores propertyName.
        /// </summary>
        public ConversionKey(string key, string longKey, string parameterFormat, Source sourceTarget, string comment, KeyOwner keyOwner)
        {
            SetCommonParams(key, longKey, parameterFormat, sourceTarget, comment);
            KeyOwner = keyOwner;
        }

        /// <summary>
        /// Null arguments are skipped, so those fields keep their empty-string initial values.
        /// sourceTarget is assigned even when it is null, and IsDefault is reset to true each time.
        /// </summary>
        private void SetCommonParams(string key, string longKey, string propertyName, Source sourceTarget, string comment)
        {
            IsDefault = true;

            if (key != null)
            {
                _key = key;
            }
            if (longKey != null)
            {
                _longKey = longKey;
            }
            if (propertyName != null)
            {
                _propertyName = propertyName;
            }
            SourceTarget = sourceTarget;
            if (comment != null)
            {
                _comment = comment;
            }
        }

        #endregion 

        #region Properties 

        /// <summary>
        /// Prefers the short form. With key "o" and long key "output" this returns "-o". With an
        /// empty short key it falls back to "--output".
        /// </summary>
        public string Key
        {
            get
            {
                if (_key != "")
                {
                    return string.Format("{0}{1}", KEY_PREFIX, _key); 
                }
                return LongKey;
            }
        }

        /// <summary>
        /// The prefix is always added, so an empty long key yields just "--".
        /// </summary>
        public string LongKey
        {
            get
            {
                return string.Format("{0}{1}", LONG_KEY_PREFIX, _longKey);
            }
        }

        /// <summary>
        /// Setting Value leaves IsDefault unchanged; the two are updated separately.
        /// </summary>
        public string Value
        {
            get
            {
                return _value;
            }

            set
            {
                _value = value;
            }
        }

        public bool IsDefault
        {
            get
            {
                return _isDefault;
            }
            set
            {
                _isDefault = value;
            }
        }

        public string Comment
        {
            get
            {
                return _comment;
            }
        }

        public KeyOwner KeyOwner
        {
            get
            {
                return _keyOwner;
            }

            set
            {
                _keyOwner = value;
            }
        }

        /// <summary>
        /// Returns the stored object when one is set and the current string Value otherwise.
        /// Assigning null restores that fallback.
        /// </summary>
        public object OriginalValue
        {
            get
            {
                if (_originalValue != null)
                {
                    return _originalValue;
                }
                else
                {
                    return Value;
                }
            }
            set
            {
                _originalValue = value;
            }
        }

        public string PropertyName
        {
            get
            {
                return _propertyName;
            }
            set
            {
                _propertyName = value;
            }
        }

        /// <summary>
        /// Unlike the string fields above, this starts as null rather than as an empty string.
        /// </summary>
        public string Type
        {
            get
            {
                return _type;
            }
            set
            {
                _type = value;
            }
        }

        public Source SourceTarget
        {
            get
            {
                return _sourceTarget;
            }
            set
            {
                _sourceTarget = value;
            }
        }

        #endregion 
    }
}
