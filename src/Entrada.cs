using UnityEngine;
using UnityEngine.Events;

[RequireComponent(typeof(DragAndDrop))]
public class Entrada : MonoBehaviour
{
	[SerializeField]
	private Porta target;
	public UnityEvent onPlace;

	private Vector2 startPosition;
	private DragAndDrop dragAndDrop;
	private Porta placePoint;
	private Cabo cabo;

	void Start()
	{
		dragAndDrop = GetComponent<DragAndDrop>();
		cabo = transform.parent.GetComponent<Cabo>();

		// Dropping with no port under the cable end leaves it where it was released, since only
		// the branches below reset it to startPosition.
		dragAndDrop.onDrop.AddListener(() =>
		{
			TryInsertEntrada();
		});
		// Pulling the end out frees its port before any new contact is tracked, so the end never
		// occupies two ports.
		dragAndDrop.onStartDrag.AddListener(() =>
		{
			RemoveObjectFromPort();
		});

		// Captured once in Start, so every rejected drop returns to the spawn position, not to the
		// last port.
		startPosition = transform.position;
	}

	private void TryInsertEntrada()
	{
		if (placePoint != null)//se estiver sobre uma porta válida
		{
			if (target != null)//se existir alvo específico para a entrada (não sequenciável)
			{
				if(placePoint == target && placePoint.CaninsertEntrada())//se for o alvo certo
				{
					transform.position = placePoint.transform.position;//troca posição com a porta
					transform.parent = placePoint.transform;//fica filho da porta

					placePoint.InsertEntrada(this);
					onPlace?.Invoke();
				}
				else
					transform.position = startPosition;
			}
			else//caso entrada não tenha alvo, ela pode ser sequenciável
			{
				if (placePoint.CaninsertEntrada())//se a porta estiver livre
				{
					transform.position = placePoint.transform.position;//troca posição com a porta
					transform.parent = placePoint.transform;//fica filho da porta

					placePoint.InsertEntrada(this);
					onPlace?.Invoke();
				}
				else
					transform.position = startPosition;
			}
		}
	}

	private void RemoveObjectFromPort()
	{
		// Re-parenting to the cable first undoes the port parenting even when no port was
		// recorded.
		transform.parent = cabo.transform;
		if (placePoint != null)
		{
			placePoint.RemoveEntrada();
			placePoint = null;
		}
	}

	private void OnTriggerStay2D(Collider2D collision)
	{
		if (dragAndDrop.IsDragging)
		{
			if (collision.gameObject.TryGetComponent<Porta>(out Porta port))
			{
				if(placePoint == null)
				{
					placePoint = port;
				}
				else
				{
					// With several overlapping ports, the nearest one to the cable end wins each
					// physics step.
					if(Vector2.Distance(transform.position, port.transform.position) < Vector2.Distance(transform.position, placePoint.transform.position))
					{
						placePoint = port;
					}
				}
			}
		}
	}

	/// <summary>
	/// Runs even when not dragging, so a port left behind is forgotten.
	/// </summary>
	private void OnTriggerExit2D(Collider2D collision)
	{
		if (collision.gameObject.TryGetComponent<Porta>(out Porta port))
		{
			if (placePoint == port)
			{
				placePoint = null;
			}
		}
	}
}
