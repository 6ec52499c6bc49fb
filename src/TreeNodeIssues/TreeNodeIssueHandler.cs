/*
 * Declares a callback signature that pairs a TreeNode with a CaptionedMessage issue.
 */
namespace TreeNodeIssues
{
    internal delegate void TreeNodeIssueHandler(TreeModels.TreeNode checkTreeNode, CaptionedMessages.CaptionedMessage issue);
}
