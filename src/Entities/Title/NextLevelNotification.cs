namespace NewBaron.Entities.Title
{
}
