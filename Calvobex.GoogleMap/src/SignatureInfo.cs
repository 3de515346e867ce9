/// <summary>
/// Plain field holder for a signature's convention, counts, sentinel index, return type and token.
/// </summary>
internal class SignatureInfo
{
	public SignatureInfo()
	{
	}

	public djpoc Convention;

	public int Attributes;

	public int ParameterCount;

	public int GenericParameterCount;

	public int SentinelIndex;

	public TypeReference ReturnType;

	public int Token;
}
