using System.Collections.Generic;
using Tree.Core;

namespace PdfContentOperations
{
    /// <summary>Represents an operator of a content stream together with its operands.</summary>
    internal class ContentOperation
    {
        List<TreeNode> operands;
        string operatorName;

        /// <summary>Constructs a new operation.</summary>
        public ContentOperation()
        {
            operands = new List<TreeNode>();
            // An empty name stands for an operation whose operator has not been read yet;
            // ReadOperation fills it only once a keyword arrives.
            operatorName = "";
        }

        /// <summary>Constructs a new operation.</summary>
        public ContentOperation(string name)
          : this()
        {
            operatorName = name;
        }

        /// <summary>Constructs a new operation.</summary>
        public ContentOperation(string name, params TreeNode[] operands)
          : this(name)
        {
            // Copies the array into a new list, so later AddOperand calls never write into the
            // caller's array.
            this.operands = new List<TreeNode>(operands);
        }

        /// <summary>
        /// Adds an object to the list of operands.
        /// </summary>
        public void AddOperand(TreeNode operand)
        {
            GetOperands().Add(operand);
        }

        /// <summary>Gets the list of operands.</summary>
        public List<TreeNode> GetOperands()
        {
            return operands;
        }

        /// <summary>Sets the list of operands.</summary>
        public void SetOperands(List<TreeNode> value)
        {
            // Stores the caller's list itself, so changes made through either reference show up in
            // both.
            operands = value;
        }

        /// <summary>Gets the operator.</summary>
        public string GetOperator()
        {
            return operatorName;
        }

        /// <summary>Sets the operator.</summary>
        public void SetOperator(string value)
        {
            operatorName = value;
        }

        /// <summary>
        /// Only the operator is shown, which keeps debugger and log output short for operations
        /// with long operands.
        /// </summary>
        public override string ToString()
        {
            return GetOperator();
        }
    }
}
