namespace BooleanNodes
{
    using System;
    using System.Diagnostics;

    /// <summary>
    /// An object semantically describing the PDF value true or false.
    /// </summary>
    [DebuggerDisplay("({Boolean})")]
    internal partial class BooleanNode :Tree.Core.TreeNode
    {
        private readonly byte[] _trueBytes;

        private readonly byte[] _falseBytes;

        private bool _value;

        public BooleanNode(bool value)
        {
            _trueBytes = new byte[] { (byte)'t', (byte)'r', (byte)'u', (byte)'e' };
            _falseBytes = new byte[] { (byte)'f', (byte)'a', (byte)'l', (byte)'s', (byte)'e' };
            SetValue(value);
        }

        /// <summary>
        /// Gets the Boolean value.
        /// </summary>
        public bool GetValue()
        {
            return _value;
        }

        /// <summary>
        /// Sets the Boolean value.
        /// </summary>
        public void SetValue(bool value)
        {
            this._value = value;
        }

        /// <summary>
        /// Returns whether this instance is a PdfBoolean.
        /// </summary>
        public override bool IsPair()
        {
            return true;
        }

        /// <summary>
        /// Returns whether no separator is needed before this instance.
        /// </summary>
        public override bool IsRaw()
        {
            return false;
        }

        /// <summary>
        /// Returns whether no separator is needed after this instance.
        /// </summary>
        public override bool IsEmpty()
        {
            return false;
        }

        protected internal override void Freeze()
        {
            SetFrozen(true);
        }

        public override Tree.Core.TreeNode Clone()
        {
            // Clone and DeepCopy give the same result: a new, unfrozen node with the same value.
            return new BooleanNode(GetValue());
        }

        public override Tree.Core.TreeNode DeepCopy()
        {
            return new BooleanNode(GetValue());
        }

        public override void Write(ByteSinks.IByteSink sink)
        {
            // Writes one of the two stored byte arrays unchanged, with no separator; the enclosing
            // writer adds spacing from IsRaw and IsEmpty.
            if (GetValue())
            {
                sink.Write(_trueBytes, 0, _trueBytes.Length);
            }
            else
            {
                sink.Write(_falseBytes, 0, _falseBytes.Length);
            }
        }

        public override void Accept(Visitors.IPdfVisitor visitor)
        {
            visitor.Visit(this);
        }

        public override bool Equals(object obj)
        {
            // Equality depends on the value alone, so two separate nodes holding the same Boolean
            // are equal and must hash alike.
            if (!(obj is BooleanNode))
            {
                return false;
            }
            return GetValue() == ((BooleanNode)obj).GetValue();
        }

        public override int GetHashCode()
        {
            bool boolean = GetValue();
            // The hash is taken from the Boolean value alone, which keeps it consistent with
            // Equals.
            return SingletonHolder105.Invoke(ref boolean, SingletonHolder105.Instance);
        }
    }
}
