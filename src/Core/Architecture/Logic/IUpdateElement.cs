namespace ElleLia.Core.Architecture.Logic
{
    /// <summary>
    /// Per-frame step; SceneContainer.Update passes Time.deltaTime to each implementer.
    /// </summary>
    public interface IUpdateElement
    {
        void UpdateElement(float p_deltaTime);
    }
}
