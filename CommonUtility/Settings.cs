using System;
using System.Collections.Generic;
using ArtTechnology.ArtDAQ;

namespace CommonUtility
{
    /// <summary>The description of a device that the host hands in, one per device name.</summary>
    [Serializable]
    public struct DeviceAttribute
    {
        public int iDIOPortMax;//数字端口数
        public int[] iDIOLLines;//每个端口的线数
        public int[] nSampleMode;//采样模式，下标3：位0为N采样，位1为连续采样
        public int nSupportTerm;//支持的时钟源：位0内部，位5 PFI，位7 PXITrig，位11 RTSI
        public int iPFINum;//PFI线数
    }

    /// <summary>Sample settings of a task.</summary>
    [Serializable]
    public struct SampParam
    {
        public SampleQuantityMode sampleMode;
        public double sampleRate;
        public int samplePerChan;
        public string clkSource;//""为内部时钟，否则为"/Dev1/PFI0"形式
        public SampleClockActiveEdge edge;
        public double timeout;
        public WriteRegenMode regenMode;
    }

    /// <summary>The start trigger that the trigger page sets.</summary>
    [Serializable]
    public struct TriggerParam
    {
        public StartTriggerType trigType;
        public string trigSource;//"/Dev1/PFI0"形式
        public DigitalEdgeStartTriggerEdge trigEdge;
    }

    /// <summary>One channel of the line panel.</summary>
    [Serializable]
    public struct DI_LineChannelConfig_Paras
    {
        public string channelName;//物理通道，如"Dev1/Port0/line0"
        public string channelAnotherName;//通道别名
        public string devTypeForChannel;//设备类型
        public bool bReserved;//线取反
        public int factors;//1为取反，0为不取反
    }

    /// <summary>One channel of the port panel.</summary>
    [Serializable]
    public struct DI_PortChannelConfig_Paras
    {
        public string portName;//物理端口，如"Dev1/Port0"
        public string channelAnotherName;//通道别名
        public string devTypeForChannel;//设备类型
        public bool portReserved;//端口内所有的线取反
        public int lineCount;//端口的线数
        public List<int> factors;//每条线：1为取反，0为不取反
    }
}
