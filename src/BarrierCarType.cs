/// <summary>
/// Three vehicle kinds for a barrier car: car, bus and truck.
/// </summary>
public enum BarrierCarType {
	Car,
	Bus,
	Truck
}
