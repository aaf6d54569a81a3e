public enum WordComState
{
    None,
    Normal,
    Correct,
    Finished,
    Wrong,
    UnSelected,
    SelectedEmpty,
    WrongSelected
}
