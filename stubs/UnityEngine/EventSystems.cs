// Stand-in for Unity's pointer event types; the host calls the handlers.
namespace UnityEngine.EventSystems;

public class PointerEventData
{
}

public interface IPointerDownHandler
{
    void OnPointerDown(PointerEventData eventData);
}

public interface IPointerUpHandler
{
    void OnPointerUp(PointerEventData eventData);
}

public interface IPointerEnterHandler
{
    void OnPointerEnter(PointerEventData eventData);
}
