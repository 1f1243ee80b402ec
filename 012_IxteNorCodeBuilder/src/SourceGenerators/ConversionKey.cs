using System;

namespace IxteNor.CodeBuilder.SourceGenerators
{
    /// <summary>
    /// One command-line switch for generated code. It holds the short and long key forms, the
    /// current value, and flags that say whether the value was changed from its default.
    /// </summary>
    public class ConversionKey
    {
        /// <summary>
        /// The key prefix
        /// </summary>
        private const string KEY_PREFIX = "-";

        /// <summary>
        /// The long key prefix
        /// </summary>
        private const string LONG_KEY_PREFIX = "--";

        #region variables

        // Key
        private string _key = "";

        // Long key
        private string _longKey = "";

        // Value
        private string _value = "";

        // Comment
        private string _comment = "";

        // Is default value?
        private bool _isDefault = true;

        private KeyOwner _keyOwner;

        // Original value
        private object _originalValue;

        private string _propertyName = "";

        // Type of Property
        private string  _type;

        // Target for Key
        private Source _sourceTarget; 
        #endregion

        #region constructors
        public ConversionKey()
        {
            _isDefault = true;
        }        
        public ConversionKey(string key, string longKey, string propertyName, Source sourceTarget, string comment)
        {
            SetCommonParams(key, longKey, propertyName, sourceTarget, comment);
        }
        public ConversionKey(string key, string longKey, string parameterFormat, Source sourceTarget, string comment, KeyOwner keyOwner)
        {
            // In this overload the third argument is stored as PropertyName even though it is
            // named parameterFormat.
            SetCommonParams(key, longKey, parameterFormat, sourceTarget, comment);
            _keyOwner = keyOwner;
        }
        #endregion

        #region private methods
        /// <summary>
        /// Sets the common params.
        /// </summary>
        /// <param name="key">The key.</param>
        /// <param name="longKey">The long key.</param>
        /// <param name="propertyName">The property name.</param>
        /// <param name="sourceTarget">The source target.</param>
        /// <param name="comment">The comment.</param>
        private void SetCommonParams(string key, string longKey, string propertyName, Source sourceTarget, string comment)
        {
            // The constructors route here and start with IsDefault true. Null arguments leave the
            // field initializers ("") in place, so these string members never become null.
            _isDefault = true;
            if (key != null) _key = key;
            if (longKey != null) _longKey = longKey;
            if (propertyName != null) _propertyName = propertyName;
            _sourceTarget = sourceTarget;
            if (comment != null) _comment = comment;
        }
        #endregion

        #region public properties

        /// <summary>
        /// Gets the key.
        /// </summary>
        /// <value>The key.</value>
        public string Key
        {
            get
            {
                // With no short key set, this falls back to the long form, so Key never returns a
                // bare "-".
                if (_key != "") return string.Format("{0}{1}", KEY_PREFIX, _key);
                else return LongKey;
            }
        }

        /// <summary>
        /// Gets the long key.
        /// </summary>
        /// <value>The long key.</value>
        public string LongKey
        {
            get
            {
                // The prefix is always added. An empty long key therefore gives just "--".
                return string.Format("{0}{1}", LONG_KEY_PREFIX, _longKey);
            }
        }

        /// <summary>
        /// Gets or sets the value.
        /// </summary>
        /// <value>The value.</value>
        public string Value
        {
            get { return _value; }
            set { _value = value; }
        }

        /// <summary>
        /// Gets a value indicating whether this instance is default.
        /// </summary>
        /// <value>
        /// 	<c>true</c> if this instance is default; otherwise, <c>false</c>.
        /// </value>
        public bool IsDefault
        {
            get { return _isDefault; }
            set { _isDefault = value; }
        }

        /// <summary>
        /// Gets the comment.
        /// </summary>
        /// <value>The comment.</value>
        public string Comment
        {
            get { return _comment; }
        }

        /// <summary>
        /// Gets or sets the key owner.
        /// </summary>
        /// <value>The key owner.</value>
        public KeyOwner KeyOwner
        {
            get { return _keyOwner; }
            set { _keyOwner = value; }
        }

        /// <summary>
        /// Gets or sets the original value.
        /// </summary>
        /// <value>The original value.</value>
        public object OriginalValue
        {
            get {
                // Until an original value is assigned, this reports the current string Value
                // instead.
                if (_originalValue != null)
                    return _originalValue;
                return this.Value;
            }
            set { _originalValue = value; }
        }

        /// <summary>
        /// Gets or sets the name of the property.
        /// </summary>
        /// <value>The name of the property.</value>
        public string PropertyName
        {
            get { return _propertyName; }
            set { _propertyName = value; }
        }

        public string Type
        {
            get { return _type; }
            set { _type = value; }
        }

        /// <summary>
        /// Gets or sets the source target.
        /// </summary>
        /// <value>The source target.</value>
        public Source SourceTarget
        {
            get { return _sourceTarget; }
            set { _sourceTarget = value; }
        }
        #endregion
    }
}
