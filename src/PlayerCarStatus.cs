/// <summary>
/// Boarding steps of a passenger, in the order Passenger.GetinCar steps through them with ++.
/// </summary>
public enum PlayerCarStatus
{
    Idle,
    OpenDoor,
    inCar,
    RollDoor,
    Sit,
    OutCar,
    CloseDoor
}
