using ArtTechnology.ArtDAQ;

namespace CommonUtility
{
    public class ConfigTrigAndClock
    {
        /// <summary>Sets the task's sample clock and its start trigger from the panel's settings.</summary>
        public void ConfigTimeandTrig(DAQTask task, SampParam sampParam, TriggerParam trigParam)
        {
            task.Timing.ConfigureSampleClock(sampParam.clkSource, sampParam.sampleRate, sampParam.edge, sampParam.sampleMode, sampParam.samplePerChan);
            if (trigParam.trigType == StartTriggerType.DigitalEdge)
                task.Triggers.StartTrigger.ConfigureDigitalEdgeTrigger(trigParam.trigSource, trigParam.trigEdge);
            else
                task.Triggers.StartTrigger.ConfigureNone();
        }
    }
}
