namespace StringNodes
{
    /// <summary>
    /// Base class for types that represent PDF name space.
    /// </summary>
    internal class StringNode : Tree.Core.TreeNode
    {
        public StringNode(string name) : base()
        {
            Runtime.StartupController.Initialize();
            _name = name;
        }

        /// <summary>
        /// Gets the name as string.
        /// </summary>
        public string GetValue()
        {
            return _name;
        }

        /// <summary>
        /// Returns whether no separator is needed before this instance.
        /// </summary>
        public override bool IsRaw()
        {
            return true;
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
            // The copy shares the same string reference, and both copying methods behave the same
            // way.
            return new StringNode(this._name);
        }

        public override Tree.Core.TreeNode DeepCopy()
        {
            return new StringNode(this._name);
        }

        public override void Write(ByteSinks.IByteSink sink)
        {
        }

        public override void Accept(Visitors.IPdfVisitor visitor)
        {
        }

        /// <summary>
        /// Reports true for every instance of this type, whatever its name.
        /// </summary>
        public override bool IsMarked()
        {
            return true;
        }

        /// <summary>
        /// Set only by the constructor and never changed afterwards in this class.
        /// </summary>
        protected string _name;
    }
}
