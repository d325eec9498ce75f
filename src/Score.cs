/*
 * Keeps the running score and the bubble count for a play session. Both start from the best values
 * stored in PlayerPrefs, and saveHighScore writes them back. AddPoint runs once per popped bubble:
 * it raises the count, draws a random base value and scales it by the combo multiplier read from
 * the shared ComboScore. IncreaseScoreRunner.DoWork steps score up to targetScore on whichever
 * thread calls it, which is why the counters are volatile.
 */
using UnityEngine;
using System.Threading;

public class Score
{
    volatile int score;
    volatile int targetScore;
    volatile int highScore;
    volatile int numberOfBubblePopped;
    volatile int highScoreNumberOfBubblePopped;
    
    /// <summary>
    /// Set only in the constructor, so a finished run can be compared against the record it started
    /// from.
    /// </summary>
    volatile int oldHighScoreNumberOfBubblePopped;
    volatile int oldHighScore;
    ComboScore comboScore;
    
    public class IncreaseScoreRunner {
        Score scorekeeper;
        
        public IncreaseScoreRunner(Score scorekeeper) {
            this.scorekeeper = scorekeeper;
        }

        /// <summary>
        /// Adds one every 10 ms until score reaches targetScore, raising highScore as it goes. If
        /// score already equals or exceeds the target, the loop does not run. The call blocks, so
        /// it needs its own thread.
        /// </summary>
        public void DoWork() {
            while (scorekeeper.score != scorekeeper.targetScore && scorekeeper.score < scorekeeper.targetScore) {
                scorekeeper.score = scorekeeper.score + 1;
                if (scorekeeper.score > scorekeeper.highScore) {
                    scorekeeper.highScore = scorekeeper.score;
                }
                Thread.Sleep (10);
            }
        }
    }
    
    public Score(ComboScore comboScore) 
    {
        targetScore = 0;
        score = 0;
        numberOfBubblePopped = 0;
        oldHighScore = PlayerPrefs.GetInt ("highscore", 0);
        highScore = oldHighScore;
        oldHighScoreNumberOfBubblePopped = PlayerPrefs.GetInt ("highscore_bubble_poped", 0);
        highScoreNumberOfBubblePopped = oldHighScoreNumberOfBubblePopped;
        this.comboScore = comboScore;
    }
    
    void OnDestroy() {
        saveHighScore();
    }
    
    public void saveHighScore() {
        // Writes the larger of the current and best values, so a poorer run never lowers the
        // stored record.
        PlayerPrefs.SetInt ("highscore", Mathf.Max(score, highScore));
        PlayerPrefs.SetInt ("highscore_bubble_poped", Mathf.Max(numberOfBubblePopped, highScoreNumberOfBubblePopped));
        PlayerPrefs.Save();
    }
    
    public int getHighScoreNumberPoped() {
        return highScoreNumberOfBubblePopped;
    }
    
    public int getOldHighScoreNumberOfBubblePopped() {
        return oldHighScoreNumberOfBubblePopped;
    }
    
    public int getNumberOfBubblePopped() {
        return numberOfBubblePopped;
    }
    
    /// <summary>
    /// Example: with combo 200 the multiplier is 20, so a draw of 70 adds 1400 to both targetScore
    /// and score. The bubble best rises as soon as the count passes it.
    /// </summary>
    public void AddPoint() {
        numberOfBubblePopped = numberOfBubblePopped + 1;
        int change = FuncUtil.GetRandomInt(50,100) * getScoreMultiplier();
        highScoreNumberOfBubblePopped = Mathf.Max (highScoreNumberOfBubblePopped, numberOfBubblePopped);
        targetScore = targetScore + change;
        score = score + change;
    }
    
    /// <summary>
    /// For any nonzero combo that is a multiple of 50, every branch works out to combo / 10 in
    /// integers: 150 gives 5·150/50 = 15, and 1800 gives 90·1800/900 = 180. All other combos give
    /// 1. Divisors are tried from 1000 down, so the first one that fits wins.
    /// </summary>
    public int getScoreMultiplier() {
        if (comboScore.combo == 0) {
            return 1;
        }
        else if (comboScore.combo % 1000 == 0) {
            return 100 * comboScore.combo / 1000;
        }
        else if (comboScore.combo % 900 == 0) {
            return 90 * comboScore.combo / 900;
        }
        else if (comboScore.combo % 800 == 0) {
            return 80 * comboScore.combo / 800;
        }
        else if (comboScore.combo % 700 == 0) {
            return 70 * comboScore.combo / 700;
        }
        else if (comboScore.combo % 600 == 0) {
            return 60 * comboScore.combo / 600;
        }
        else if (comboScore.combo % 500 == 0) {
            return 50 * comboScore.combo / 500;
        }
        else if (comboScore.combo % 400 == 0) {
            return 40 * comboScore.combo / 400;
        }
        else if (comboScore.combo % 300 == 0) {
            return 30 * comboScore.combo / 300;
        }
        else if (comboScore.combo % 200 == 0) {
            return 20 * comboScore.combo / 200;
        }
        else if (comboScore.combo % 100 == 0) {
            return 10 * comboScore.combo / 100;
        }
        else if (comboScore.combo % 50 == 0) {
            return 5 * comboScore.combo / 50;
        }
        else {
            return 1;
        }
    }
}
