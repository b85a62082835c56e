/// <summary>
/// A contract for types that take fire damage and renew fire resistance.
/// </summary>
public interface IFire
{
	void DealFireDamage(float damage);
	void RenewFireResistance();
}
