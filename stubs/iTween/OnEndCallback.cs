// Stand-in for the spline mover's end callback type.
public delegate void OnEndCallback(SplineController controller);
