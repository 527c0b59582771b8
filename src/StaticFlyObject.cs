using UnityEngine;

/// <summary>
/// Moves a model in a straight line from a start to an end point at constant speed and destroys
/// itself on arrival.
/// </summary>
public class StaticFlyObject : MonoBehaviour {
	
	/// <summary>
	/// 开始的射击的坐标
	/// </summary>
	protected Vector3 BeginPos;
	
	/// <summary>
	/// 终点坐标
	/// </summary>
	protected Vector3 EndPos;
	
	protected ResourcePaire ModelPaire;
	
	/// <summary>
	/// 飞行的方向
	/// </summary>
	protected Vector3 CachedDir;
	
	
	/// <summary>
	/// 移动速度
	/// </summary>
	protected float Speed = 30f;
	
	public void SetFlyInfo(Vector3 begin, Vector3 end, float speed)
	{
		BeginPos = begin;
		EndPos = end;
		// Direction is fixed at setup; if begin equals end it is zero and the object never moves.
		CachedDir = (EndPos - BeginPos).normalized;
		gameObject.transform.position = begin;
		Speed = speed;
		gameObject.transform.LookAt(end);
	}
	
	public void SetModel(string model)
	{
		if(ModelPaire == null)
		{
			ModelPaire = ResourceRecycler.Instance.CreateModel(model,
				Vector3.zero,
				Quaternion.identity,
				Vector3.one,
				true,
				gameObject.transform
			);
		}
	}
	
	public void DestroyModel()
	{
		if(ModelPaire != null)
		{
			ResourceRecycler.Instance.SafeDestroyModel(ref ModelPaire);
		}
		
		GameObject.Destroy(gameObject);
	}
	
	public void Update()
	{
		// Uses GameTimer's delta rather than Unity's, so movement follows that timer's pausing or
		// scaling.
		transform.Translate(CachedDir * Speed * GameTimer.Instance.DeltaTime, Space.World);
		
		if(FlyToEnd())
		{
			DestroyModel();
		}
	}
	
	public bool FlyToEnd()
	{
		// Arrival radius is about 2.24 units since 5 is a squared distance; a step that passes the
		// end point also arrives.
		return Vector3.SqrMagnitude(gameObject.transform.position - EndPos) < 5f
			|| Vector3.Dot(EndPos - gameObject.transform.position, CachedDir) <= 0f;
	}
}
