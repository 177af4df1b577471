/*
 * Keeps the project explorer tree's displayed counters and area nodes in step with changes made
 * elsewhere in the form, editing node text in place rather than reloading the tree.
 * UpdateNumberProjects takes an origin and a destination letter, looks up fixed count nodes keyed
 * "0|R" to "5|R", and moves one unit between them by parsing and rewriting the number shown in
 * parentheses in each node's text. RefreshTree handles an area keyed by its ID plus "|A": it
 * renames the node if one already exists, otherwise it adds a child under the current selection
 * and reloads the list and areas. Both methods work only through
 * neoUltraExplorerProject1.explorerTree and need the nodes they touch to already be present in it.
 */
using System;
using System.Drawing.Text;
using System.Windows.Forms;
using System.Data.SqlClient;

using Infragistics.Win;
using Infragistics.Win.UltraWinTree;
using Infragistics.Win.UltraWinToolbars;
using Infragistics.Win.UltraWinEditors;
using Infragistics.Win.UltraWinGrid;
using Infragistics.Win.UltraWinStatusBar;

using NeoUtils;
using integradbaccess.Domain;

using Neo.Properties;
using ZalnoTra;


namespace Neo.forms.orh.project
{
    public partial class projectStruct : Form
    {
        /// <summary>
        /// Adjusts the counters for one move from origin to destination. Each branch either moves
        /// one unit between two "n|R" nodes (one −1, one +1) or takes one off a node and its
        /// parent. Branches whose origin is 'E', and the 'H' to 'C' branch, only take one off
        /// "0|R". Any other pair changes nothing. The test is case-sensitive and the two letters
        /// are not interchangeable: 'P','R' and 'R','P' adjust the same nodes in opposite
        /// directions.
        /// </summary>
        private void UpdateNumberProjects(char origin, char destination)
        {
            UltraTreeNode nodeT1 = new UltraTreeNode();
            UltraTreeNode nodeT2 = new UltraTreeNode();

            string keyS;
            string numberProjects;
            string text;
            string numberProjects2;
            string text2;
            int numberProjectsInt;
            int numberProjectsInt2;

            // Key mapping used by the branches below: 'P', 'R', 'A', 'N' and 'G' use "1|R", "2|R",
            // "3|R", "4|R" and "5|R". 'V' and 'C' also use "1|R" and "2|R", and branches starting
            // at 'E' use "0|R".
            if (origin == 'P' && destination == 'R')
            {
                // The key is "1|" followed by the char 'R'. String concatenation turns the char
                // into its text, so the key is "1|R".
                keyS = "1|" + 'R';
                nodeT1 = neoUltraExplorerProject1.explorerTree.treeView.GetNodeByKey(keyS);
                // Takes the digits between the first '(' and the next ')'. For text "Label (5)",
                // Split('(')[1] is "5)" and Split(')')[0] is "5". A '(' in the label before the
                // counter would select the wrong segment. Text without a '(' gives a one-element
                // array, and index [1] is out of range.
                numberProjects = nodeT1.Text.Split('(')[1].Split(')')[0];
                // Everything before the first '(' is kept as the label, trailing space included.
                // Anything after the closing ')' is not carried over when the text is rebuilt.
                text = nodeT1.Text.Split('(')[0];
                // Convert.ToInt32 throws a FormatException if the parenthesised part is not a
                // plain integer.
                numberProjectsInt = Convert.ToInt32(numberProjects);
                // Rebuilds the text with the counter one lower, so "Label (5)" becomes "Label
                // (4)". No lower bound is applied, so a counter at 0 becomes -1.
                nodeT1.Text = text + "(" + Convert.ToString(numberProjectsInt - 1) + ")";
                // The same node variable is reused for the second node. Only its Text is changed,
                // so the earlier node already holds its new value.
                keyS = "2|" + 'R';
                nodeT1 = neoUltraExplorerProject1.explorerTree.treeView.GetNodeByKey(keyS);
                // Same parse as above, done in two steps through the intermediate string "5)".
                numberProjects2 = nodeT1.Text.Split('(')[1];
                numberProjects = numberProjects2.Split(')')[0];
                text = nodeT1.Text.Split('(')[0];
                numberProjectsInt = Convert.ToInt32(numberProjects);
                // The +1 here balances the -1 on "1|R", so the sum of the two counters is
                // unchanged.
                nodeT1.Text = text + "(" + Convert.ToString(numberProjectsInt + 1) + ")";
                return;
            }
            else if (origin == 'P' && destination == 'N')
            {
                // 'P' to 'N': one off "1|R" and one onto "4|R".
                keyS = "1|" + 'R';
                nodeT1 = neoUltraExplorerProject1.explorerTree.treeView.GetNodeByKey(keyS);
                numberProjects = nodeT1.Text.Split('(')[1].Split(')')[0];
                text = nodeT1.Text.Split('(')[0];
                numberProjectsInt = Convert.ToInt32(numberProjects);
                nodeT1.Text = text + "(" + Convert.ToString(numberProjectsInt - 1) + ")";
                keyS = "4|" + 'R';
                nodeT1 = neoUltraExplorerProject1.explorerTree.treeView.GetNodeByKey(keyS);
                numberProjects = nodeT1.Text.Split('(')[1].Split(')')[0];
                text = nodeT1.Text.Split('(')[0];
                numberProjectsInt = Convert.ToInt32(numberProjects);
                nodeT1.Text = text + "(" + Convert.ToString(numberProjectsInt + 1) + ")";
                return;
            }
            else if (origin == 'P' && destination == 'E')
            {
                // 'P' to 'E': "1|R" loses one, and so does its parent node. No sibling counter
                // gains the unit.
                keyS = "1|" + 'R';
                nodeT1 = neoUltraExplorerProject1.explorerTree.treeView.GetNodeByKey(keyS);
                numberProjects = nodeT1.Text.Split('(')[1].Split(')')[0];
                text = nodeT1.Text.Split('(')[0];
                numberProjectsInt = Convert.ToInt32(numberProjects);
                nodeT1.Text = text + "(" + Convert.ToString(numberProjectsInt - 1) + ")";
                // The parent's text must also hold a "(n)" counter. For parent "Group (10)", the
                // result is "Group (9)". nodeT1 still points to "1|R", so Parent is that node's
                // parent.
                numberProjects2 = nodeT1.Parent.Text.Split('(')[1];
                numberProjects = numberProjects2.Split(')')[0];
                text = nodeT1.Parent.Text.Split('(')[0];
                numberProjectsInt = Convert.ToInt32(numberProjects);
                nodeT1.Parent.Text = text + "(" + Convert.ToString(numberProjectsInt - 1) + ")";
                return;
            }

            else if (origin == 'R' && destination == 'E')
            {
                // 'R' to 'E': like 'P' to 'E', but it starts from "2|R" and then decrements that
                // node's parent.
                keyS = "2|" + 'R';
                nodeT1 = neoUltraExplorerProject1.explorerTree.treeView.GetNodeByKey(keyS);
                numberProjects = nodeT1.Text.Split('(')[1].Split(')')[0];
                text = nodeT1.Text.Split('(')[0];
                numberProjectsInt = Convert.ToInt32(numberProjects);
                nodeT1.Text = text + "(" + Convert.ToString(numberProjectsInt - 1) + ")";
                numberProjects2 = nodeT1.Parent.Text.Split('(')[1];
                numberProjects = numberProjects2.Split(')')[0];
                text = nodeT1.Parent.Text.Split('(')[0];
                numberProjectsInt = Convert.ToInt32(numberProjects);
                nodeT1.Parent.Text = text + "(" + Convert.ToString(numberProjectsInt - 1) + ")";
                return;
            }
            else if (origin == 'R' && destination == 'A')
            {
                // 'R' to 'A': one moves from "2|R" to "3|R".
                keyS = "2|" + 'R';
                nodeT1 = neoUltraExplorerProject1.explorerTree.treeView.GetNodeByKey(keyS);
                numberProjects = nodeT1.Text.Split('(')[1].Split(')')[0];
                text = nodeT1.Text.Split('(')[0];
                numberProjectsInt = Convert.ToInt32(numberProjects);
                nodeT1.Text = text + "(" + Convert.ToString(numberProjectsInt - 1) + ")";
                keyS = "3|" + 'R';
                nodeT1 = neoUltraExplorerProject1.explorerTree.treeView.GetNodeByKey(keyS);
                numberProjects = nodeT1.Text.Split('(')[1].Split(')')[0];
                text = nodeT1.Text.Split('(')[0];
                numberProjectsInt = Convert.ToInt32(numberProjects);
                nodeT1.Text = text + "(" + Convert.ToString(numberProjectsInt + 1) + ")";
                return;
            }
            else if (origin == 'R' && destination == 'P')
            {
                // 'R' to 'P' is the reverse of 'P' to 'R': "1|R" gains one and "2|R" loses one.
                // The increment is done first here, but each node is written independently, so the
                // order does not change the result.
                keyS = "1|" + 'R';
                nodeT1 = neoUltraExplorerProject1.explorerTree.treeView.GetNodeByKey(keyS);
                numberProjects = nodeT1.Text.Split('(')[1].Split(')')[0];
                text = nodeT1.Text.Split('(')[0];
                numberProjectsInt = Convert.ToInt32(numberProjects);
                nodeT1.Text = text + "(" + Convert.ToString(numberProjectsInt + 1) + ")";
                keyS = "2|" + 'R';
                nodeT1 = neoUltraExplorerProject1.explorerTree.treeView.GetNodeByKey(keyS);
                numberProjects = nodeT1.Text.Split('(')[1].Split(')')[0];
                text = nodeT1.Text.Split('(')[0];
                numberProjectsInt = Convert.ToInt32(numberProjects);
                nodeT1.Text = text + "(" + Convert.ToString(numberProjectsInt - 1) + ")";
                return;
            }
            else if (origin == 'R' && destination == 'G')
            {
                // 'R' to 'G': one moves from "2|R" to "5|R".
                keyS = "2|" + 'R';
                nodeT1 = neoUltraExplorerProject1.explorerTree.treeView.GetNodeByKey(keyS);
                numberProjects = nodeT1.Text.Split('(')[1].Split(')')[0];
                text = nodeT1.Text.Split('(')[0];
                numberProjectsInt = Convert.ToInt32(numberProjects);
                nodeT1.Text = text + "(" + Convert.ToString(numberProjectsInt - 1) + ")";
                keyS = "5|" + 'R';
                nodeT1 = neoUltraExplorerProject1.explorerTree.treeView.GetNodeByKey(keyS);
                numberProjects = nodeT1.Text.Split('(')[1].Split(')')[0];
                text = nodeT1.Text.Split('(')[0];
                numberProjectsInt = Convert.ToInt32(numberProjects);
                nodeT1.Text = text + "(" + Convert.ToString(numberProjectsInt + 1) + ")";
                return;
            }
            else if (origin == 'R' && destination == 'N')
            {
                // 'R' to 'N': one moves from "2|R" to "4|R".
                keyS = "2|" + 'R';
                nodeT1 = neoUltraExplorerProject1.explorerTree.treeView.GetNodeByKey(keyS);
                numberProjects = nodeT1.Text.Split('(')[1].Split(')')[0];
                text = nodeT1.Text.Split('(')[0];
                numberProjectsInt = Convert.ToInt32(numberProjects);
                nodeT1.Text = text + "(" + Convert.ToString(numberProjectsInt - 1) + ")";
                keyS = "4|" + 'R';
                nodeT1 = neoUltraExplorerProject1.explorerTree.treeView.GetNodeByKey(keyS);
                numberProjects = nodeT1.Text.Split('(')[1].Split(')')[0];
                text = nodeT1.Text.Split('(')[0];
                numberProjectsInt = Convert.ToInt32(numberProjects);
                nodeT1.Text = text + "(" + Convert.ToString(numberProjectsInt + 1) + ")";
                return;
            }
            else if (origin == 'A' && destination == 'N')
            {
                // 'A' to 'N': one moves from "3|R" to "4|R".
                keyS = "3|" + 'R';
                nodeT1 = neoUltraExplorerProject1.explorerTree.treeView.GetNodeByKey(keyS);
                numberProjects = nodeT1.Text.Split('(')[1].Split(')')[0];
                text = nodeT1.Text.Split('(')[0];
                numberProjectsInt = Convert.ToInt32(numberProjects);
                nodeT1.Text = text + "(" + Convert.ToString(numberProjectsInt - 1) + ")";
                keyS = "4|" + 'R';
                nodeT1 = neoUltraExplorerProject1.explorerTree.treeView.GetNodeByKey(keyS);
                numberProjects = nodeT1.Text.Split('(')[1].Split(')')[0];
                text = nodeT1.Text.Split('(')[0];
                numberProjectsInt = Convert.ToInt32(numberProjects);
                nodeT1.Text = text + "(" + Convert.ToString(numberProjectsInt + 1) + ")";
                return;
            }
            else if (origin == 'A' && destination == 'R')
            {
                // 'A' to 'R' reverses 'R' to 'A': "2|R" gains one and "3|R" loses one.
                keyS = "2|" + 'R';
                nodeT1 = neoUltraExplorerProject1.explorerTree.treeView.GetNodeByKey(keyS);
                numberProjects = nodeT1.Text.Split('(')[1].Split(')')[0];
                text = nodeT1.Text.Split('(')[0];
                numberProjectsInt = Convert.ToInt32(numberProjects);
                nodeT1.Text = text + "(" + Convert.ToString(numberProjectsInt + 1) + ")";
                keyS = "3|" + 'R';
                nodeT1 = neoUltraExplorerProject1.explorerTree.treeView.GetNodeByKey(keyS);
                numberProjects = nodeT1.Text.Split('(')[1].Split(')')[0];
                text = nodeT1.Text.Split('(')[0];
                numberProjectsInt = Convert.ToInt32(numberProjects);
                nodeT1.Text = text + "(" + Convert.ToString(numberProjectsInt - 1) + ")";
                return;
            }
            else if (origin == 'N' && destination == 'P')
            {
                // 'N' to 'P' reverses 'P' to 'N': "4|R" loses one and "1|R" gains one.
                keyS = "4|" + 'R';
                nodeT1 = neoUltraExplorerProject1.explorerTree.treeView.GetNodeByKey(keyS);
                numberProjects = nodeT1.Text.Split('(')[1].Split(')')[0];
                text = nodeT1.Text.Split('(')[0];
                numberProjectsInt = Convert.ToInt32(numberProjects);
                nodeT1.Text = text + "(" + Convert.ToString(numberProjectsInt - 1) + ")";
                keyS = "1|" + 'R';
                nodeT1 = neoUltraExplorerProject1.explorerTree.treeView.GetNodeByKey(keyS);
                numberProjects = nodeT1.Text.Split('(')[1].Split(')')[0];
                text = nodeT1.Text.Split('(')[0];
                numberProjectsInt = Convert.ToInt32(numberProjects);
                nodeT1.Text = text + "(" + Convert.ToString(numberProjectsInt + 1) + ")";
                return;
            }
            else if (origin == 'N' && destination == 'G')
            {
                // 'N' to 'G': one moves from "4|R" to "5|R".
                keyS = "4|" + 'R';
                nodeT1 = neoUltraExplorerProject1.explorerTree.treeView.GetNodeByKey(keyS);
                numberProjects = nodeT1.Text.Split('(')[1].Split(')')[0];
                text = nodeT1.Text.Split('(')[0];
                numberProjectsInt = Convert.ToInt32(numberProjects);
                nodeT1.Text = text + "(" + Convert.ToString(numberProjectsInt - 1) + ")";
                keyS = "5|" + 'R';
                nodeT1 = neoUltraExplorerProject1.explorerTree.treeView.GetNodeByKey(keyS);
                numberProjects = nodeT1.Text.Split('(')[1].Split(')')[0];
                text = nodeT1.Text.Split('(')[0];
                numberProjectsInt = Convert.ToInt32(numberProjects);
                nodeT1.Text = text + "(" + Convert.ToString(numberProjectsInt + 1) + ")";
                return;
            }
            else if (origin == 'N' && destination == 'A')
            {
                // 'N' to 'A' reverses 'A' to 'N': "3|R" gains one and "4|R" loses one.
                keyS = "3|" + 'R';
                nodeT1 = neoUltraExplorerProject1.explorerTree.treeView.GetNodeByKey(keyS);
                numberProjects = nodeT1.Text.Split('(')[1].Split(')')[0];
                text = nodeT1.Text.Split('(')[0];
                numberProjectsInt = Convert.ToInt32(numberProjects);
                nodeT1.Text = text + "(" + Convert.ToString(numberProjectsInt + 1) + ")";
                keyS = "4|" + 'R';
                nodeT1 = neoUltraExplorerProject1.explorerTree.treeView.GetNodeByKey(keyS);
                numberProjects = nodeT1.Text.Split('(')[1].Split(')')[0];
                text = nodeT1.Text.Split('(')[0];
                numberProjectsInt = Convert.ToInt32(numberProjects);
                nodeT1.Text = text + "(" + Convert.ToString(numberProjectsInt - 1) + ")";
                return;
            }
            else if (origin == 'N' && destination == 'E')
            {
                // 'N' to 'E': "4|R" and its parent each lose one.
                keyS = "4|" + 'R';
                nodeT1 = neoUltraExplorerProject1.explorerTree.treeView.GetNodeByKey(keyS);
                numberProjects = nodeT1.Text.Split('(')[1].Split(')')[0];
                text = nodeT1.Text.Split('(')[0];
                numberProjectsInt = Convert.ToInt32(numberProjects);
                nodeT1.Text = text + "(" + Convert.ToString(numberProjectsInt - 1) + ")";
                numberProjects2 = nodeT1.Parent.Text.Split('(')[1];
                numberProjects = numberProjects2.Split(')')[0];
                text = nodeT1.Parent.Text.Split('(')[0];
                numberProjectsInt = Convert.ToInt32(numberProjects);
                nodeT1.Parent.Text = text + "(" + Convert.ToString(numberProjectsInt - 1) + ")";
                return;
            }
            else if (origin == 'G' && destination == 'E')
            {
                // 'G' to 'E': "5|R" and its parent each lose one.
                keyS = "5|" + 'R';
                nodeT1 = neoUltraExplorerProject1.explorerTree.treeView.GetNodeByKey(keyS);
                numberProjects = nodeT1.Text.Split('(')[1].Split(')')[0];
                text = nodeT1.Text.Split('(')[0];
                numberProjectsInt = Convert.ToInt32(numberProjects);
                nodeT1.Text = text + "(" + Convert.ToString(numberProjectsInt - 1) + ")";
                numberProjects2 = nodeT1.Parent.Text.Split('(')[1];
                numberProjects = numberProjects2.Split(')')[0];
                text = nodeT1.Parent.Text.Split('(')[0];
                numberProjectsInt = Convert.ToInt32(numberProjects);
                nodeT1.Parent.Text = text + "(" + Convert.ToString(numberProjectsInt - 1) + ")";
                return;
            }
            else if (origin == 'G' && destination == 'N')
            {
                // 'G' to 'N' reverses 'N' to 'G': "4|R" gains one and "5|R" loses one.
                keyS = "4|" + 'R';
                nodeT1 = neoUltraExplorerProject1.explorerTree.treeView.GetNodeByKey(keyS);
                numberProjects = nodeT1.Text.Split('(')[1].Split(')')[0];
                text = nodeT1.Text.Split('(')[0];
                numberProjectsInt = Convert.ToInt32(numberProjects);
                nodeT1.Text = text + "(" + Convert.ToString(numberProjectsInt + 1) + ")";
                keyS = "5|" + 'R';
                nodeT1 = neoUltraExplorerProject1.explorerTree.treeView.GetNodeByKey(keyS);
                numberProjects = nodeT1.Text.Split('(')[1].Split(')')[0];
                text = nodeT1.Text.Split('(')[0];
                numberProjectsInt = Convert.ToInt32(numberProjects);
                nodeT1.Text = text + "(" + Convert.ToString(numberProjectsInt - 1) + ")";
                return;
            }
            else if (origin == 'G' && destination == 'R')
            {
                // 'G' to 'R' reverses 'R' to 'G': "2|R" gains one and "5|R" loses one.
                keyS = "2|" + 'R';
                nodeT1 = neoUltraExplorerProject1.explorerTree.treeView.GetNodeByKey(keyS);
                numberProjects = nodeT1.Text.Split('(')[1].Split(')')[0];
                text = nodeT1.Text.Split('(')[0];
                numberProjectsInt = Convert.ToInt32(numberProjects);
                nodeT1.Text = text + "(" + Convert.ToString(numberProjectsInt + 1) + ")";
                keyS = "5|" + 'R';
                nodeT1 = neoUltraExplorerProject1.explorerTree.treeView.GetNodeByKey(keyS);
                numberProjects = nodeT1.Text.Split('(')[1].Split(')')[0];
                text = nodeT1.Text.Split('(')[0];
                numberProjectsInt = Convert.ToInt32(numberProjects);
                nodeT1.Text = text + "(" + Convert.ToString(numberProjectsInt - 1) + ")";
                return;
            }
            else if (origin == 'G' && destination == 'P')
            {
                // 'G' to 'P': "1|R" gains one and "5|R" loses one.
                keyS = "1|" + 'R';
                nodeT1 = neoUltraExplorerProject1.explorerTree.treeView.GetNodeByKey(keyS);
                numberProjects = nodeT1.Text.Split('(')[1].Split(')')[0];
                text = nodeT1.Text.Split('(')[0];
                numberProjectsInt = Convert.ToInt32(numberProjects);
                nodeT1.Text = text + "(" + Convert.ToString(numberProjectsInt + 1) + ")";
                keyS = "5|" + 'R';
                nodeT1 = neoUltraExplorerProject1.explorerTree.treeView.GetNodeByKey(keyS);
                numberProjects = nodeT1.Text.Split('(')[1].Split(')')[0];
                text = nodeT1.Text.Split('(')[0];
                numberProjectsInt = Convert.ToInt32(numberProjects);
                nodeT1.Text = text + "(" + Convert.ToString(numberProjectsInt - 1) + ")";
                return;
            }
            else if (origin == 'E' && destination == 'C')
            {
                // Every branch with origin 'E' only lowers "0|R" by one. The destination's counter
                // is not raised. For "Label (3)" the result is "Label (2)".
                keyS = "0|" + 'R';
                nodeT1 = neoUltraExplorerProject1.explorerTree.treeView.GetNodeByKey(keyS);
                numberProjects = nodeT1.Text.Split('(')[1].Split(')')[0];
                text = nodeT1.Text.Split('(')[0];
                numberProjectsInt = Convert.ToInt32(numberProjects);
                nodeT1.Text = text + "(" + Convert.ToString(numberProjectsInt - 1) + ")";
                return;
            }
            else if (origin == 'E' && destination == 'V')
            {
                // Same single decrement of "0|R" as the 'E' to 'C' branch.
                keyS = "0|" + 'R';
                nodeT1 = neoUltraExplorerProject1.explorerTree.treeView.GetNodeByKey(keyS);
                numberProjects = nodeT1.Text.Split('(')[1].Split(')')[0];
                text = nodeT1.Text.Split('(')[0];
                numberProjectsInt = Convert.ToInt32(numberProjects);
                nodeT1.Text = text + "(" + Convert.ToString(numberProjectsInt - 1) + ")";
                return;
            }
            else if (origin == 'E' && destination == 'P')
            {
                // Same single decrement of "0|R". The "1|R" counter is not touched, unlike the
                // moves into 'P' from 'R', 'N' or 'G'.
                keyS = "0|" + 'R';
                nodeT1 = neoUltraExplorerProject1.explorerTree.treeView.GetNodeByKey(keyS);
                numberProjects = nodeT1.Text.Split('(')[1].Split(')')[0];
                text = nodeT1.Text.Split('(')[0];
                numberProjectsInt = Convert.ToInt32(numberProjects);
                nodeT1.Text = text + "(" + Convert.ToString(numberProjectsInt - 1) + ")";
                return;
            }
            else if (origin == 'E' && destination == 'R')
            {
                // Same single decrement of "0|R". "2|R" is left as it is.
                keyS = "0|" + 'R';
                nodeT1 = neoUltraExplorerProject1.explorerTree.treeView.GetNodeByKey(keyS);
                numberProjects = nodeT1.Text.Split('(')[1].Split(')')[0];
                text = nodeT1.Text.Split('(')[0];
                numberProjectsInt = Convert.ToInt32(numberProjects);
                nodeT1.Text = text + "(" + Convert.ToString(numberProjectsInt - 1) + ")";
                return;
            }
            else if (origin == 'E' && destination == 'N')
            {
                // Same single decrement of "0|R". "4|R" is left as it is.
                keyS = "0|" + 'R';
                nodeT1 = neoUltraExplorerProject1.explorerTree.treeView.GetNodeByKey(keyS);
                numberProjects = nodeT1.Text.Split('(')[1].Split(')')[0];
                text = nodeT1.Text.Split('(')[0];
                numberProjectsInt = Convert.ToInt32(numberProjects);
                nodeT1.Text = text + "(" + Convert.ToString(numberProjectsInt - 1) + ")";
                return;
            }
            else if (origin == 'E' && destination == 'G')
            {
                // Same single decrement of "0|R". "5|R" is left as it is.
                keyS = "0|" + 'R';
                nodeT1 = neoUltraExplorerProject1.explorerTree.treeView.GetNodeByKey(keyS);
                numberProjects = nodeT1.Text.Split('(')[1].Split(')')[0];
                text = nodeT1.Text.Split('(')[0];
                numberProjectsInt = Convert.ToInt32(numberProjects);
                nodeT1.Text = text + "(" + Convert.ToString(numberProjectsInt - 1) + ")";
                return;
            }
            else if (origin == 'V' && destination == 'C')
            {
                // 'V' to 'C' uses the same keys and directions as 'P' to 'R': one moves from "1|R"
                // to "2|R".
                keyS = "1|" + 'R';
                nodeT1 = neoUltraExplorerProject1.explorerTree.treeView.GetNodeByKey(keyS);
                numberProjects = nodeT1.Text.Split('(')[1].Split(')')[0];
                text = nodeT1.Text.Split('(')[0];
                numberProjectsInt = Convert.ToInt32(numberProjects);
                nodeT1.Text = text + "(" + Convert.ToString(numberProjectsInt - 1) + ")";
                keyS = "2|" + 'R';
                nodeT1 = neoUltraExplorerProject1.explorerTree.treeView.GetNodeByKey(keyS);
                numberProjects = nodeT1.Text.Split('(')[1].Split(')')[0];
                text = nodeT1.Text.Split('(')[0];
                numberProjectsInt = Convert.ToInt32(numberProjects);
                nodeT1.Text = text + "(" + Convert.ToString(numberProjectsInt + 1) + ")";
                return;
            }
            else if (origin == 'V' && destination == 'E')
            {
                // 'V' to 'E': "1|R" and its parent each lose one, the same nodes as 'P' to 'E'.
                keyS = "1|" + 'R';
                nodeT1 = neoUltraExplorerProject1.explorerTree.treeView.GetNodeByKey(keyS);
                numberProjects = nodeT1.Text.Split('(')[1].Split(')')[0];
                text = nodeT1.Text.Split('(')[0];
                numberProjectsInt = Convert.ToInt32(numberProjects);
                nodeT1.Text = text + "(" + Convert.ToString(numberProjectsInt - 1) + ")";

                numberProjects2 = nodeT1.Parent.Text.Split('(')[1];
                numberProjects = numberProjects2.Split(')')[0];
                text = nodeT1.Parent.Text.Split('(')[0];
                numberProjectsInt = Convert.ToInt32(numberProjects);
                nodeT1.Parent.Text = text + "(" + Convert.ToString(numberProjectsInt - 1) + ")";
                return;
            }
            else if (origin == 'C' && destination == 'H')
            {
                // 'C' to 'H': "2|R" and its parent each lose one, the same nodes as 'R' to 'E'.
                keyS = "2|" + 'R';
                nodeT1 = neoUltraExplorerProject1.explorerTree.treeView.GetNodeByKey(keyS);
                numberProjects = nodeT1.Text.Split('(')[1].Split(')')[0];
                text = nodeT1.Text.Split('(')[0];
                numberProjectsInt = Convert.ToInt32(numberProjects);
                nodeT1.Text = text + "(" + Convert.ToString(numberProjectsInt - 1) + ")";
                numberProjects2 = nodeT1.Parent.Text.Split('(')[1];
                numberProjects = numberProjects2.Split(')')[0];
                text = nodeT1.Parent.Text.Split('(')[0];
                numberProjectsInt = Convert.ToInt32(numberProjects);
                nodeT1.Parent.Text = text + "(" + Convert.ToString(numberProjectsInt - 1) + ")";
                return;
            }
            else if (origin == 'C' && destination == 'V')
            {
                // 'C' to 'V' reverses 'V' to 'C': "2|R" loses one and "1|R" gains one.
                keyS = "2|" + 'R';
                nodeT1 = neoUltraExplorerProject1.explorerTree.treeView.GetNodeByKey(keyS);
                numberProjects = nodeT1.Text.Split('(')[1].Split(')')[0];
                text = nodeT1.Text.Split('(')[0];
                numberProjectsInt = Convert.ToInt32(numberProjects);
                nodeT1.Text = text + "(" + Convert.ToString(numberProjectsInt - 1) + ")";
                keyS = "1|" + 'R';
                nodeT1 = neoUltraExplorerProject1.explorerTree.treeView.GetNodeByKey(keyS);
                numberProjects = nodeT1.Text.Split('(')[1].Split(')')[0];
                text = nodeT1.Text.Split('(')[0];
                numberProjectsInt = Convert.ToInt32(numberProjects);
                nodeT1.Text = text + "(" + Convert.ToString(numberProjectsInt + 1) + ")";
                return;
            }
            else if (origin == 'C' && destination == 'E')
            {
                // 'C' to 'E': the same two decrements as 'C' to 'H' and 'R' to 'E'.
                keyS = "2|" + 'R';
                nodeT1 = neoUltraExplorerProject1.explorerTree.treeView.GetNodeByKey(keyS);
                numberProjects = nodeT1.Text.Split('(')[1].Split(')')[0];
                text = nodeT1.Text.Split('(')[0];
                numberProjectsInt = Convert.ToInt32(numberProjects);
                nodeT1.Text = text + "(" + Convert.ToString(numberProjectsInt - 1) + ")";
                numberProjects2 = nodeT1.Parent.Text.Split('(')[1];
                numberProjects = numberProjects2.Split(')')[0];
                text = nodeT1.Parent.Text.Split('(')[0];
                numberProjectsInt = Convert.ToInt32(numberProjects);
                nodeT1.Parent.Text = text + "(" + Convert.ToString(numberProjectsInt - 1) + ")";
                return;
            }

            else if (origin == 'H' && destination == 'C')
            {
                // 'H' to 'C': one is taken off "0|R". This branch has no return, but it is the
                // last one, so the method ends here anyway.
                keyS = "0|" + 'R';
                nodeT1 = neoUltraExplorerProject1.explorerTree.treeView.GetNodeByKey(keyS);
                numberProjects = nodeT1.Text.Split('(')[1].Split(')')[0];
                text = nodeT1.Text.Split('(')[0];
                numberProjectsInt = Convert.ToInt32(numberProjects);
                nodeT1.Text = text + "(" + Convert.ToString(numberProjectsInt - 1) + ")";
            }
        }

        /// <summary>
        /// Puts an area into the explorer tree. It finds an existing node by the key built from the
        /// area's ID and renames it, or adds a new child node under the first selected node. Only
        /// the adding path goes on to refresh the list and reload areas and plan items.
        /// </summary>
        public void RefreshTree(Prj_ActionPlanArea area)
        {
            UltraTreeNode nodeArea = new UltraTreeNode();
            UltraTreeNode nodeAnotherArea = new UltraTreeNode();

            // Uses the same "ID|A" format that is assigned to new area nodes below, so an area
            // added here is found and renamed on a later call instead of being added twice.
            string key = area.ID + "|" + 'A';
            nodeArea = this.neoUltraExplorerProject1.explorerTree.treeView.GetNodeByKey(key);

            if (nodeArea != null)  //Significa que estoy renombrando una Area
            {
                // Node text is the area name with one leading space, the same as for new nodes.
                nodeArea.Text = " " + area.Name;
                // Clearing and then setting Selected makes the node's selection actually change,
                // rather than being set to the value it already has. This way the renamed node
                // ends up selected again.
                nodeArea.Selected = false;
                nodeArea.Selected = true;
                return;
            }

            // The new area is attached to the first selected node, so the tree must have a
            // selection when an area is added rather than renamed. Other selected nodes are
            // ignored.
            nodeArea = this.neoUltraExplorerProject1.explorerTree.SelectedNodes[0];
            nodeAnotherArea.Text = " " + area.Name;
            // New areas get the 16-pixel folder image from the project resources as their left
            // image.
            nodeAnotherArea.LeftImages.Add(Neo.Properties.Resources._16_FOLDER);

            // The Tag holds the area ID and its status joined by '|'. The Key holds the ID and the
            // letter 'A', which is what the lookup at the top matches.
            nodeAnotherArea.Tag = area.ID + "|" + area.Status;
            nodeAnotherArea.Key = area.ID + "|" + 'A';

            // The new node is added only when a parent node was found. Otherwise it is not placed
            // in the tree, but the refresh calls below still run.
            if (nodeArea != null)
            {
                nodeArea.Nodes.Add(nodeAnotherArea);
            }

            // RefreshList and then LoadAreasAndPlanItems run only after an add. The rename path
            // returns before reaching them.
            RefreshList();
            this.LoadAreasAndPlanItems();
            return;
        }
    }
}
