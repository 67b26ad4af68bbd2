namespace DAL
{
    /// <summary>
    /// The base class of every data provider.
    /// </summary>
    public abstract class BaseDataProvider
    {
    }
}
