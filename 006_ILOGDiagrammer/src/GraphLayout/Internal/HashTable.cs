namespace ILOG.Diagrammer.GraphLayout.Internal {
}
