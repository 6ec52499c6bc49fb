/*
 * Turns a tree of check results into a score from 0 to 100 by recursively summing each identified
 * test's loss, weighted by UAWeight cubed, and subtracting the total loss as a percentage of the
 * total weight.
 */
using IndexedSequences;
using IssueSets;
using ValidationReport;
using System;
using System.Linq;


namespace Scoring
{
    internal class ScoreCalculator
    {

        public static double ComputeScore(IIndexedSequence results)
        {
            var al = CollectScores(results);
            var passed = al.passedSum;
            var maximum = al.maxSum;
            // With no weighted tests the score is 0, which avoids dividing by zero.
            if (maximum == 0)
            {
                return 0;
            }
            return 100.0 - passed * 100.0 / maximum;
        }



        private static (double passedSum, double maxSum) CollectScores(CheckResult result)
        {
            var passedSum = 0.0;
            var maxSum = 0.0;
            if (result is IdentifiedNode test)
            {
                var totalChecks = test.PassedCount + test.Issues.Count();
                if (totalChecks > 0)
                {
                    // Warnings count half. For example, 3 passed, 1 issue and 1 warning give 75 +
                    // 12.5 = 87.5; with UAWeight 2 the maximum is 8 and the loss is 1, so that
                    // test alone scores 87.5.
                    var passedScore = (double)test.PassedCount  / totalChecks * 100;
                    var warnedScore = (double)test.WarnedCount / totalChecks * 100;
                    var score = passedScore + 0.5 * warnedScore;
                    var maximumThisTest = Math.Pow(test.UAWeight, 3);
                    var testResultLoss = (100.0 - score)/100 * maximumThisTest;
                    passedSum += testResultLoss;
                    maxSum += maximumThisTest;
                }
            }
            // Every node's children are visited, whether or not the node itself is a test.
            foreach (var r in result)
            {
                (double passedRecursive, double maxRecursive) = CollectScores(r);
                passedSum += passedRecursive;
                maxSum += maxRecursive;
            }
            return (passedSum, maxSum);
        }
    }
}
