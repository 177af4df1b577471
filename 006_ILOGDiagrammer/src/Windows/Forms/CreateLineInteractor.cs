/*
 * Limits polyline creation to exactly two points, a start and an end, producing a straight line.
 */
namespace ILOG.Diagrammer.Windows.Forms {
	// --------------------------------------------------------------------------
	internal class CreateLineInteractor : CreatePolyPointsInteractor {
		protected override int GetMinimumNumberOfPoints () {
			return 2;
		}

		protected override int GetMaximumNumberOfPoints () {
			return 2;
		}
	}
}
