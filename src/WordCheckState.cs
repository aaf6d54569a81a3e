public enum WordCheckState
{
    UNSURE,
    ERROR,
    OK
}
