public enum MeshSlot {
	mesh1,
	mesh2,
	mesh3,
	mesh4
}
