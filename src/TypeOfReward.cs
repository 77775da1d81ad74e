public enum TypeOfReward {
	InstantReward
}
