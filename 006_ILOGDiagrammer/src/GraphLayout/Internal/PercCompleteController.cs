namespace ILOG.Diagrammer.GraphLayout.Internal {
    /// <summary>
    /// Controls progress report of a graph layout.
    /// </summary>
    internal sealed class PercCompleteController {
        // ** if _numberOfStepsNeeded is not correctly estimated, then the _percenatgeOfPreviousSteps needs to be meddled to avoid exceeding 99.99%.
        private int _numberOfStepsNeeded; // the number of steps needed for this layout
        private int _numberOfStepsDone; // the number of steps done already
        private float _percentageOfPreviousSteps; // the complete percentage solved in previous steps
        private float _percentageOfCurrentStepFromAll; // the percentage of work the current step counts at all
        private int _numberOfPointsNeeded; // the number of points needed in the current step
        private int _numberOfPointsDone; // the number of points done in the current step

        /// <summary>
        /// Default constructor.
        /// </summary>
        internal PercCompleteController() {
            Init();
        }

        /// <summary>
        /// Reset this percentage controller.
        /// </summary>
        public void Init() {
            _numberOfStepsNeeded = 0;
            _numberOfStepsDone = 0;
            _percentageOfPreviousSteps = 0;
            _percentageOfCurrentStepFromAll = 0;
            _numberOfPointsNeeded = 0;
            _numberOfPointsDone = 0;
        }

        /// <summary>
        /// Notifies the graph layout of the current percentage complete.
        /// </summary>
        /// <param name = "layout">The graph layout communicate the progress to.</param>
        public void NotifyPercentageComplete(GraphLayout layout) {
            // Example: previous 40, current weight 20 and 3 of 6 points done give 40 + 20 * 3 / 6
            // = 50. The float weight is multiplied first, so the division is done in float. With
            // no points estimated it divides by zero, so start a step with points first.
            float percentageOfCurrentStep = _percentageOfPreviousSteps + _percentageOfCurrentStepFromAll * _numberOfPointsDone / _numberOfPointsNeeded;
            // Truncated to a whole percent before it is reported.
            layout.IncreasePercentageComplete((int) percentageOfCurrentStep);
        }

        /// <summary>
        /// Sets an estimation of the total number of steps that are needed for this layout.
        /// </summary>
        /// <remarks>If this is not correctly set, the progress will never reach 100%.</remarks>
        public void SetStepEstimation(int numberOfStepsNeeded) {
            if (numberOfStepsNeeded > 0) {
                // Rescales earlier progress by the ratio of old to new step count: 60 with an
                // estimate of 4 becomes 60 * 4 / 6 = 40 when the estimate grows to 6. Non-positive
                // estimates are ignored. The first call has an old count of 0, so the factor is 0
                // and any earlier percentage is reset.
                _percentageOfPreviousSteps *= (float) _numberOfStepsNeeded / numberOfStepsNeeded;
                _numberOfStepsNeeded = numberOfStepsNeeded;
            }
        }

        /// <summary>
        /// Increments the estimation of the needed number of steps.
        /// </summary>
        public void IncrementStepEstimation(int delta) {
            SetStepEstimation(_numberOfStepsNeeded + delta);
        }

        /// <summary>
        /// Sets an estimation of the total number of points the current step needs.
        /// </summary>
        public void SetPointEstimation(int numberOfPointsNeeded) {
            _numberOfPointsNeeded = numberOfPointsNeeded;
        }

        /// <summary>
        /// Increments an estimation of the total number of points the current step needs.
        /// </summary>
        public void IncrementPointEstimation(int delta) {
            _numberOfPointsNeeded += delta;
        }

        /// <summary>
        /// Starts a new step.
        /// </summary>
        /// <param name = "percentageOfStep">The percentage of the step.</param>
        /// <param name = "pointsOfStep">The number of points for the step.</param>
        public void StartStep(float percentageOfStep, int pointsOfStep) {
            _numberOfStepsDone++;
            _percentageOfPreviousSteps += _percentageOfCurrentStepFromAll;
            // Running out of estimated steps adds one step, which shrinks earlier progress by n /
            // (n + 1) so the total stays below the full range.
            if (_numberOfStepsDone >= _numberOfStepsNeeded) {
                SetStepEstimation(_numberOfStepsNeeded + 1);
            }
            _percentageOfCurrentStepFromAll = percentageOfStep;
            SetPointEstimation(pointsOfStep);
            _numberOfPointsNeeded = pointsOfStep;
            _numberOfPointsDone = 0;
        }

        /// <summary>
        /// Starts the final step.
        /// </summary>
        /// <param name = "percentageOfStep">The percentage of the final step.</param>
        /// <param name = "pointsOfStep">The number of points for the final step.</param>
        public void StartFinalStep(float percentageOfStep, int pointsOfStep) {
            // Unlike StartStep, this does not extend the estimate, so the final step's share is
            // added without rescaling earlier progress.
            _numberOfStepsDone++;
            _percentageOfPreviousSteps += _percentageOfCurrentStepFromAll;
            _percentageOfCurrentStepFromAll = percentageOfStep;
            SetPointEstimation(pointsOfStep);
            _numberOfPointsDone = 0;
        }

        /// <summary>Stops the progress.</summary>
        public void StopAll() {
            // Adds the current step's share to the total. The point counters are left as they are.
            _numberOfStepsDone++;
            _percentageOfPreviousSteps += _percentageOfCurrentStepFromAll;
        }

        /// <summary>
        /// Adds a number of points done to the value for the current step.
        /// </summary>
        public void AddPoints(int delta) {
            _numberOfPointsDone += delta;
            // Capped at the estimate so that one step never reports more than its share.
            if (_numberOfPointsDone > _numberOfPointsNeeded) {
                _numberOfPointsDone = _numberOfPointsNeeded;
            }
        }

        /// <summary>
        /// Gets the number of points that are done.
        /// </summary>
        public int GetPoints() {
            return _numberOfPointsDone;
        }
    } // class PercCompleteController
}
