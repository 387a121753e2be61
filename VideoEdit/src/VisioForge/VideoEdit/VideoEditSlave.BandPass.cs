/*
 * Pushes audio effect settings (band-pass cut-offs, amplification and channel order) into the
 * filter chains of up to eight audio streams, each held in its own field from dsAudioEffects1 to
 * dsAudioEffects8. Every method follows the same path: a non-negative streamIndex picks one chain,
 * where index n maps to field n+1, and -1 walks all eight chains in order. Within a chain, id
 * selects one filter through Filters_Get, and only when id is below that chain's Filters_Count().
 * Any exception is swallowed, so callers get no signal whether a setting was applied.
 */
namespace VisioForge.VideoEdit
{
	#region Using Directives

	using System;

	using VisioForge.Types;

	#endregion Using Directives

	/// <summary>
	/// This class is used to edit and combine different audio, video or image format files.
	/// </summary>
	public sealed partial class VideoEditSlave : IDisposable
	{
		#region Methods

		#region Public

		#region Methods

		#region BandPass

		/// <summary>
		/// This method is used to set the bandpass filter. Bandpass is a filter that passes frequencies within a certain range and rejects (attenuates) frequencies outside that range. 
		/// </summary>
		/// <param name="streamIndex"> Stream index of the audio input, or -1 to apply the settings to all audio streams.</param>
		/// <param name="id">Index of the filter within the audio effects of the stream.</param>
		/// <param name="cutOffHigh"> Sets BandPass filter's High cutoff variable.</param>
		/// <param name="cutOffLow"> Sets BandPass filter's Low cutoff variable.</param>
		/// <param name="separate"> Boolean flag. Separates the channels in a multiple channel audio file.</param>
		#region Methods
		public void Audio_Effects_BandPass(int streamIndex, int id, float cutOffHigh, float cutOffLow, bool separate)
		{
			// The empty catch below means a failure inside any Filters_Get call or property setter
			// ends the method silently, leaving earlier assignments in place and skipping the
			// rest.
			try
			{
				// Only 0 and above, or exactly -1, do anything; any other negative value, such as
				// -2, falls through both branches and changes nothing.
				if (streamIndex >= 0)
				{
					// The cases are not in numeric order, but each maps streamIndex n to
					// dsAudioEffects(n+1). A value of 8 or more matches no case and is ignored
					// without error.
					switch (streamIndex)
					{
						// Stream index 7 is the eighth and last chain, held in dsAudioEffects8.
						case 7:
							// The upper-bound check skips the stream when the filter slot does not
							// exist. For example, with id 3 and a chain holding 3 filters, 3 < 3
							// fails and nothing is set.
							if (id < this.dsAudioEffects8.Filters_Count())
							{
								// Filters_Get(id) is called again for each of the three
								// assignments, so each property is set on whatever that call
								// returns at that moment.
								this.dsAudioEffects8.Filters_Get(id).BandPass_CutOffHigh = cutOffHigh;
								this.dsAudioEffects8.Filters_Get(id).BandPass_CutOffLow = cutOffLow;
								// The three values are stored as given. Nothing here checks that
								// cutOffLow is below cutOffHigh, or that either value is in range.
								this.dsAudioEffects8.Filters_Get(id).BandPass_Separate = separate;
							}
							break;
						case 6:
							if (id < this.dsAudioEffects7.Filters_Count())
							{
								this.dsAudioEffects7.Filters_Get(id).BandPass_CutOffHigh = cutOffHigh;
								this.dsAudioEffects7.Filters_Get(id).BandPass_CutOffLow = cutOffLow;
								this.dsAudioEffects7.Filters_Get(id).BandPass_Separate = separate;
							}
							break;
						case 5:
							if (id < this.dsAudioEffects6.Filters_Count())
							{
								this.dsAudioEffects6.Filters_Get(id).BandPass_CutOffHigh = cutOffHigh;
								this.dsAudioEffects6.Filters_Get(id).BandPass_CutOffLow = cutOffLow;
								this.dsAudioEffects6.Filters_Get(id).BandPass_Separate = separate;
							}
							break;
						// Stream index 0 maps to the first chain, dsAudioEffects1; the field
						// number is always one more than the index.
						case 0:
							if (id < this.dsAudioEffects1.Filters_Count())
							{
								this.dsAudioEffects1.Filters_Get(id).BandPass_CutOffHigh = cutOffHigh;
								this.dsAudioEffects1.Filters_Get(id).BandPass_CutOffLow = cutOffLow;
								this.dsAudioEffects1.Filters_Get(id).BandPass_Separate = separate;
							}
							break;
						case 3:
							if (id < this.dsAudioEffects4.Filters_Count())
							{
								this.dsAudioEffects4.Filters_Get(id).BandPass_CutOffHigh = cutOffHigh;
								this.dsAudioEffects4.Filters_Get(id).BandPass_CutOffLow = cutOffLow;
								this.dsAudioEffects4.Filters_Get(id).BandPass_Separate = separate;
							}
							break;
						case 1:
							if (id < this.dsAudioEffects2.Filters_Count())
							{
								this.dsAudioEffects2.Filters_Get(id).BandPass_CutOffHigh = cutOffHigh;
								this.dsAudioEffects2.Filters_Get(id).BandPass_CutOffLow = cutOffLow;
								this.dsAudioEffects2.Filters_Get(id).BandPass_Separate = separate;
							}
							break;
						case 2:
							if (id < this.dsAudioEffects3.Filters_Count())
							{
								this.dsAudioEffects3.Filters_Get(id).BandPass_CutOffHigh = cutOffHigh;
								this.dsAudioEffects3.Filters_Get(id).BandPass_CutOffLow = cutOffLow;
								this.dsAudioEffects3.Filters_Get(id).BandPass_Separate = separate;
							}
							break;
						case 4:
							if (id < this.dsAudioEffects5.Filters_Count())
							{
								this.dsAudioEffects5.Filters_Get(id).BandPass_CutOffHigh = cutOffHigh;
								this.dsAudioEffects5.Filters_Get(id).BandPass_CutOffLow = cutOffLow;
								this.dsAudioEffects5.Filters_Get(id).BandPass_Separate = separate;
							}
							break;
					}
				}
				else if (streamIndex == -1)
				{
					// In the all-streams path, each chain is checked against its own
					// Filters_Count(). A chain too short for id is skipped, and the loop moves on
					// to the next chain without stopping.
					if (id < this.dsAudioEffects1.Filters_Count())
					{
						this.dsAudioEffects1.Filters_Get(id).BandPass_CutOffHigh = cutOffHigh;
						this.dsAudioEffects1.Filters_Get(id).BandPass_CutOffLow = cutOffLow;
						this.dsAudioEffects1.Filters_Get(id).BandPass_Separate = separate;
					}
					if (id < this.dsAudioEffects2.Filters_Count())
					{
						this.dsAudioEffects2.Filters_Get(id).BandPass_CutOffHigh = cutOffHigh;
						this.dsAudioEffects2.Filters_Get(id).BandPass_CutOffLow = cutOffLow;
						this.dsAudioEffects2.Filters_Get(id).BandPass_Separate = separate;
					}
					if (id < this.dsAudioEffects3.Filters_Count())
					{
						this.dsAudioEffects3.Filters_Get(id).BandPass_CutOffHigh = cutOffHigh;
						this.dsAudioEffects3.Filters_Get(id).BandPass_CutOffLow = cutOffLow;
						this.dsAudioEffects3.Filters_Get(id).BandPass_Separate = separate;
					}
					if (id < this.dsAudioEffects4.Filters_Count())
					{
						this.dsAudioEffects4.Filters_Get(id).BandPass_CutOffHigh = cutOffHigh;
						this.dsAudioEffects4.Filters_Get(id).BandPass_CutOffLow = cutOffLow;
						this.dsAudioEffects4.Filters_Get(id).BandPass_Separate = separate;
					}
					if (id < this.dsAudioEffects5.Filters_Count())
					{
						this.dsAudioEffects5.Filters_Get(id).BandPass_CutOffHigh = cutOffHigh;
						this.dsAudioEffects5.Filters_Get(id).BandPass_CutOffLow = cutOffLow;
						this.dsAudioEffects5.Filters_Get(id).BandPass_Separate = separate;
					}
					if (id < this.dsAudioEffects6.Filters_Count())
					{
						this.dsAudioEffects6.Filters_Get(id).BandPass_CutOffHigh = cutOffHigh;
						this.dsAudioEffects6.Filters_Get(id).BandPass_CutOffLow = cutOffLow;
						this.dsAudioEffects6.Filters_Get(id).BandPass_Separate = separate;
					}
					if (id < this.dsAudioEffects7.Filters_Count())
					{
						this.dsAudioEffects7.Filters_Get(id).BandPass_CutOffHigh = cutOffHigh;
						this.dsAudioEffects7.Filters_Get(id).BandPass_CutOffLow = cutOffLow;
						this.dsAudioEffects7.Filters_Get(id).BandPass_Separate = separate;
					}
					// dsAudioEffects8 comes last, so an exception raised in an earlier chain
					// leaves this one unchanged.
					if (id < this.dsAudioEffects8.Filters_Count())
					{
						this.dsAudioEffects8.Filters_Get(id).BandPass_CutOffHigh = cutOffHigh;
						this.dsAudioEffects8.Filters_Get(id).BandPass_CutOffLow = cutOffLow;
						this.dsAudioEffects8.Filters_Get(id).BandPass_Separate = separate;
					}
				}
			}
			catch { }
		}

		#endregion

		#endregion

		#region Amplify

		/// <summary>
		/// This method is used to set the amplify filter.  
		/// </summary>
		/// <param name="streamIndex"> Stream index of the audio input, or -1 to apply the settings to all audio streams.</param>
		/// <param name="id">Index of the filter within the audio effects of the stream.</param>
		/// <param name="volume"> Sets DSPFilter Amplify Volume </param>
		/// <param name="separate"> Boolean flag. Separates the channels in a multiple channel audio file.</param>
		public void Audio_Effects_Amplify(int streamIndex, int id, int volume, bool separate)
		{
			// As in the band-pass method, the try block turns any failure into a silent return
			// with partial changes kept.
			try
			{
				// Routing is identical to the band-pass method: 0 to 7 picks one chain, -1 picks
				// all, and anything else does nothing.
				if (streamIndex >= 0)
				{
					switch (streamIndex)
					{
						// Case 7 writes to dsAudioEffects8, following the same index-plus-one
						// mapping as the other cases.
						case 7:
							if (id < this.dsAudioEffects8.Filters_Count())
							{
								// Separate is written before Volume. If the first assignment
								// throws, Volume is never updated for this stream.
								this.dsAudioEffects8.Filters_Get(id).Amplify_Separate = separate;
								// volume is an int passed through unchanged; no range or sign
								// check happens before it reaches the filter.
								this.dsAudioEffects8.Filters_Get(id).Amplify_Volume = volume;
							}
							break;
						case 6:
							if (id < this.dsAudioEffects7.Filters_Count())
							{
								this.dsAudioEffects7.Filters_Get(id).Amplify_Separate = separate;
								this.dsAudioEffects7.Filters_Get(id).Amplify_Volume = volume;
							}
							break;
						case 5:
							if (id < this.dsAudioEffects6.Filters_Count())
							{
								this.dsAudioEffects6.Filters_Get(id).Amplify_Separate = separate;
								this.dsAudioEffects6.Filters_Get(id).Amplify_Volume = volume;
							}
							break;
						// Stream index 0 addresses dsAudioEffects1.
						case 0:
							if (id < this.dsAudioEffects1.Filters_Count())
							{
								this.dsAudioEffects1.Filters_Get(id).Amplify_Separate = separate;
								this.dsAudioEffects1.Filters_Get(id).Amplify_Volume = volume;
							}
							break;
						case 3:
							if (id < this.dsAudioEffects4.Filters_Count())
							{
								this.dsAudioEffects4.Filters_Get(id).Amplify_Separate = separate;
								this.dsAudioEffects4.Filters_Get(id).Amplify_Volume = volume;
							}
							break;
						case 1:
							if (id < this.dsAudioEffects2.Filters_Count())
							{
								this.dsAudioEffects2.Filters_Get(id).Amplify_Separate = separate;
								this.dsAudioEffects2.Filters_Get(id).Amplify_Volume = volume;
							}
							break;
						case 2:
							if (id < this.dsAudioEffects3.Filters_Count())
							{
								this.dsAudioEffects3.Filters_Get(id).Amplify_Separate = separate;
								this.dsAudioEffects3.Filters_Get(id).Amplify_Volume = volume;
							}
							break;
						case 4:
							if (id < this.dsAudioEffects5.Filters_Count())
							{
								this.dsAudioEffects5.Filters_Get(id).Amplify_Separate = separate;
								this.dsAudioEffects5.Filters_Get(id).Amplify_Volume = volume;
							}
							break;
					}
				}
				else if (streamIndex == -1)
				{
					// Each of the eight blocks below repeats the per-chain bounds check, so -1
					// updates only the streams whose chain is long enough for id.
					if (id < this.dsAudioEffects1.Filters_Count())
					{
						this.dsAudioEffects1.Filters_Get(id).Amplify_Separate = separate;
						this.dsAudioEffects1.Filters_Get(id).Amplify_Volume = volume;
					}
					if (id < this.dsAudioEffects2.Filters_Count())
					{
						this.dsAudioEffects2.Filters_Get(id).Amplify_Separate = separate;
						this.dsAudioEffects2.Filters_Get(id).Amplify_Volume = volume;
					}
					if (id < this.dsAudioEffects3.Filters_Count())
					{
						this.dsAudioEffects3.Filters_Get(id).Amplify_Separate = separate;
						this.dsAudioEffects3.Filters_Get(id).Amplify_Volume = volume;
					}
					if (id < this.dsAudioEffects4.Filters_Count())
					{
						this.dsAudioEffects4.Filters_Get(id).Amplify_Separate = separate;
						this.dsAudioEffects4.Filters_Get(id).Amplify_Volume = volume;
					}
					if (id < this.dsAudioEffects5.Filters_Count())
					{
						this.dsAudioEffects5.Filters_Get(id).Amplify_Separate = separate;
						this.dsAudioEffects5.Filters_Get(id).Amplify_Volume = volume;
					}
					if (id < this.dsAudioEffects6.Filters_Count())
					{
						this.dsAudioEffects6.Filters_Get(id).Amplify_Separate = separate;
						this.dsAudioEffects6.Filters_Get(id).Amplify_Volume = volume;
					}
					if (id < this.dsAudioEffects7.Filters_Count())
					{
						this.dsAudioEffects7.Filters_Get(id).Amplify_Separate = separate;
						this.dsAudioEffects7.Filters_Get(id).Amplify_Volume = volume;
					}
					// The eighth chain is updated last; a failure in any earlier chain skips it.
					if (id < this.dsAudioEffects8.Filters_Count())
					{
						this.dsAudioEffects8.Filters_Get(id).Amplify_Separate = separate;
						this.dsAudioEffects8.Filters_Get(id).Amplify_Volume = volume;
					}
				}
			}
			catch { }
		}

		#endregion

		#region Channel Order

		/// <summary>
		/// This method is used to set the channel order of the selected audio input.
		/// </summary>
		/// <param name="streamIndex"> Stream index of the audio input, or -1 to apply the settings to all audio streams.</param>
		/// <param name="id">Index of the filter within the audio effects of the stream.</param>
		/// <param name="order">Sets the order of the output.
		/// </param>
		public void Audio_Effects_ChannelOrder(int streamIndex, int id, int order)
		{
			// Failures are swallowed by the empty catch at the end, so a caller cannot tell
			// whether the order was applied.
			try
			{
				// The same two routes apply: a single stream for 0 to 7, or every stream for -1.
				if (streamIndex >= 0)
				{
					switch (streamIndex)
					{
						case 7:
							if (id < this.dsAudioEffects8.Filters_Count())
							{
								// Only ChannelOrder_Order is written. The order value is handed
								// over as an int without interpretation or validation in this
								// method.
								this.dsAudioEffects8.Filters_Get(id).ChannelOrder_Order = order;
							}
							break;
						case 6:
							if (id < this.dsAudioEffects7.Filters_Count())
							{
								this.dsAudioEffects7.Filters_Get(id).ChannelOrder_Order = order;
							}
							break;
						case 5:
							if (id < this.dsAudioEffects6.Filters_Count())
							{
								this.dsAudioEffects6.Filters_Get(id).ChannelOrder_Order = order;
							}
							break;
						// Index 0 selects dsAudioEffects1, matching the mapping used by the other
						// two methods.
						case 0:
							if (id < this.dsAudioEffects1.Filters_Count())
							{
								this.dsAudioEffects1.Filters_Get(id).ChannelOrder_Order = order;
							}
							break;
						case 3:
							if (id < this.dsAudioEffects4.Filters_Count())
							{
								this.dsAudioEffects4.Filters_Get(id).ChannelOrder_Order = order;
							}

							// The break keeps this case from reaching the next stream; each
							// non-negative index touches exactly one chain.
							break;
						case 1:
							if (id < this.dsAudioEffects2.Filters_Count())
							{
								this.dsAudioEffects2.Filters_Get(id).ChannelOrder_Order = order;
							}

							break;
						case 2:
							if (id < this.dsAudioEffects3.Filters_Count())
							{
								this.dsAudioEffects3.Filters_Get(id).ChannelOrder_Order = order;
							}

							break;
						case 4:
							if (id < this.dsAudioEffects5.Filters_Count())
							{
								this.dsAudioEffects5.Filters_Get(id).ChannelOrder_Order = order;
							}

							break;
					}
				}
				else if (streamIndex == -1)
				{
					// With -1, each of the eight chains receives the same order value at the same
					// filter position id, provided that chain has more than id filters.
					if (id < this.dsAudioEffects1.Filters_Count())
					{
						this.dsAudioEffects1.Filters_Get(id).ChannelOrder_Order = order;
					}

					if (id < this.dsAudioEffects2.Filters_Count())
					{
						this.dsAudioEffects2.Filters_Get(id).ChannelOrder_Order = order;
					}

					if (id < this.dsAudioEffects3.Filters_Count())
					{
						this.dsAudioEffects3.Filters_Get(id).ChannelOrder_Order = order;
					}

					if (id < this.dsAudioEffects4.Filters_Count())
					{
						this.dsAudioEffects4.Filters_Get(id).ChannelOrder_Order = order;
					}

					if (id < this.dsAudioEffects5.Filters_Count())
					{
						this.dsAudioEffects5.Filters_Get(id).ChannelOrder_Order = order;
					}

					if (id < this.dsAudioEffects6.Filters_Count())
					{
						this.dsAudioEffects6.Filters_Get(id).ChannelOrder_Order = order;
					}

					if (id < this.dsAudioEffects7.Filters_Count())
					{
						this.dsAudioEffects7.Filters_Get(id).ChannelOrder_Order = order;
					}

					// dsAudioEffects8 is handled last, so it keeps its previous order if any
					// earlier chain throws.
					if (id < this.dsAudioEffects8.Filters_Count())
					{
						this.dsAudioEffects8.Filters_Get(id).ChannelOrder_Order = order;
					}
				}
			}
			catch
			{
			}
		}
		#endregion

		#endregion

		#endregion

		#endregion
	}
}
