/// <summary>
/// 监控数据。
/// 接口对应： interface_name--接口名称（必填）
///            request_size--请求包大小
///            response_size--响应包大小
///            result_type--接口请求结果类型, 成功:SUCCESS_RESULT_TYPE(0),失败:FAILURE_RESULT_TYPE(1),逻辑失败:LOGIC_FAILURE_RESULT_TYPE(2)
///            milliseconds_consume--接口消耗毫秒数
///            return_code--错误码
///            sampling--默认值为1， 上报的时候，会把该接口的采样数一起上报。可以用于根据采样数放大统计
/// </summary>
public sealed class MtaAppMonitor
{

    /// <summary>
    /// These values are meant for ResultType, but the property accepts any int, so nothing
    /// restricts it to these three.
    /// </summary>
    public static int SUCCESS_RESULT_TYPE = 0;
    public static int FAILURE_RESULT_TYPE = 1;
    public static int LOGIC_FAILURE_RESULT_TYPE = 2;

    /// <summary>
    /// Set only by the constructor and exposed through the read-only InterfaceName, so one monitor
    /// object describes one interface.
    /// </summary>
    string interfaceName = "";

    /// <summary>
    /// The request size, response size and elapsed time are longs that default to 0 and are stored
    /// without checks, so negative values pass through.
    /// </summary>
    long requestSize = 0;

    long responseSize = 0;

    long millisecondsConsume = 0;

    int returnCode = 0;

    /// <summary>
    /// 接口请求结果类型，默认为成功
    /// </summary>
    int resultType = MtaAppMonitor.SUCCESS_RESULT_TYPE;

    /// <summary>
    /// 上报倍率，默认为1， 上报的时候，会将采样数一起上报，可以用于根据采样数放大统计
    /// </summary>
    int sampling = 1;

	/// <summary>
	/// This is the only way to set the interface name; the other values start at their defaults
	/// (success result, sampling 1) and change through the properties.
	/// </summary>
	public MtaAppMonitor(string interfaceName)
    {
        this.interfaceName = interfaceName;
    }

    public string InterfaceName
    {
        get { return interfaceName; }
    }

    public long RequestSize
    {
        get { return requestSize; }
        set { this.requestSize = value; }
    }
    public long ResponseSize
    {
        get { return responseSize; }
        set { this.responseSize = value; }
    }
    public int ResultType
    {
        get { return resultType; }
        set { this.resultType = value; }
    }

    public long MillisecondsConsume
    {
        get { return millisecondsConsume; }
        set { this.millisecondsConsume = value; }
    }

    public int ReturnCode
    {
        get { return returnCode; }
        set { this.returnCode = value; }
    }

    /// <summary>
    /// The setter stores any value, including 0 or negatives, without checking.
    /// </summary>
    public int Sampling
    {
        get { return sampling; }
        set { this.sampling = value; }
    }

};
