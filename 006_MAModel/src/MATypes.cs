// A 2-D vector of the analysis (x, y in metres) is 004's Vector; a trace point (x, y, z) is OpenTK's Vector3d.
global using MAVector = VectorDiagramsV2.Vector;
global using MAPoints = OpenTK.Vector3d;
