/*
 * Builds DirectShow Editing Services timeline objects for each entry in FTransitions and attaches
 * each to the first video track in FDESVideoTracks whose span contains it. Entries with ID 900 or
 * 901 add a new track holding a coloured source, plus a two-keyframe effect and a transition on
 * the matched track. ID 1000 adds a transition set from the entry's PIP fields. Any other ID adds
 * a transition whose properties carry the ID and any non-default border, offset, replicate and
 * scale values. Entry times are multiplied by 10,000 into the timeline's 100-nanosecond units, and
 * the fields FTrans, dsTransVideoTrack, dsEffectObj and dsEffectable are overwritten for each
 * entry handled.
 */
using System;
using System.Runtime.CompilerServices;
using System.Text;
using System.Windows.Forms;
using DirectShowLib;
using DirectShowLib.DES;
using Runtime.Metadata;
using VisioForge.MediaFramework.DS;
using VisioForge.Types;

namespace VisioForge.VideoEdit
{
	public sealed partial class VideoEditSlave : IDisposable
	{
		/// <summary>
		/// Walks FTransitions in order and leaves the shared fields holding the objects of the last
		/// entry handled. An entry that fits no track is reported through OnErrorSS and skipped, so
		/// one bad entry does not stop the rest.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		private void AddTransitions()
		{
			// When feature 196 is disabled the method returns before touching the timeline, so no
			// transition of any kind is added.
			if (FeatureGate.StringTable.IsDisabled(196))
			{
				return;
			}

			// These references are declared outside the loop and reused by every entry; the
			// branches below release or null them after use.
			IAMTimelineTransable transable = null;
			IAMTimelineTrans trans = null;
			DexterParam dexterParam = default(DexterParam);
			// array holds one keyframe and array2 holds two. Both are overwritten for each
			// property, and where nValues is 1 only element 0 of array2 is read.
			DexterValue[] array = new DexterValue[1];
			DexterValue[] array2 = new DexterValue[2];
			IAMTimelineObj transObj = null;
			IPropertySetter transProps = null;

			for (int i = 0; i < GetTransitionCount(FTransitions); i++)
			{
				IAMTimelineObj trackObj = null;
				FTrans = FTransitions[i];
				// The search stops at the first track that fully contains the entry, so where
				// tracks overlap the earliest one in FDESVideoTracks wins.
				for (int j = 0; j < GetDesTrackCount(FDESVideoTracks); j++)
				{
					// Entry times are scaled before comparing. An entry from 2000 to 3000 becomes
					// 20,000,000 to 30,000,000 and fits a track spanning 10,000,000 to 40,000,000.
					if (FTrans.StartTime * 10000L >= GetDesTrackStartTime(FDESVideoTracks[j]) && GetTransitionStopTime(FTrans) * 10000L <= FDESVideoTracks[j].StopTime)
					{
						trackObj = FDESVideoTracks[j].Track;
						break;
					}
				}

				// With no containing track, two errors are raised, the second naming the entry's
				// ID, and the loop moves on to the next entry.
				if (trackObj == null)
				{
					OnErrorSS(VisioForge.VideoEdit.Resources.Resources.Problem_with_adding_transitions____Timeline_object_is_null);
					OnErrorSS((string)ConcatObjects(VisioForge.VideoEdit.Resources.Resources.unable_to_add_transition_id, FTransitions[i].ID));
					continue;
				}

				// Builds three objects over the same interval: a colour source on a new track, an
				// effect on the matched track and a transition on the matched track.
				if (FTrans.ID == 900)
				{
					long startTime = GetTransitionStartTime(FTrans) * 10000L;
					long stopTime = GetTransitionStopTime(FTrans) * 10000L;
					// The matched track is kept in dsTransVideoTrack before trackObj is reused to
					// hold the new track node.
					dsTransVideoTrack = trackObj as IAMTimelineTrack;

					dsTimeline.CreateEmptyNode(out trackObj, TimelineMajorType.Track);
					IAMTimelineComp iamtimelineComp = dsVideoGroup as IAMTimelineComp;
					if (iamtimelineComp != null)
					{
						// Inserting at priority 0 puts the new track ahead of the group's existing
						// tracks. The source is added to it only if the cast to IAMTimelineTrack
						// succeeds.
						InsertVideoTrackBefore(iamtimelineComp, trackObj, 0);
					}
					IAMTimelineTrack fadeTrack = trackObj as IAMTimelineTrack;

					IAMTimelineObj dsSource;
					dsTimeline.CreateEmptyNode(out dsSource, TimelineMajorType.Source);
					SetTimelineObjStartStop(dsSource, startTime, stopTime);
					dsSource.SetSubObjectGUID(GetTypeFromTypeHandle(MetadataHandles.GetTypeHandle(16777356)).GUID);
					IPropertySetter pPS = (IPropertySetter)new PropertySetter();
					dexterParam.Name = FeatureGate.StringTable.GetString(6992);
					dexterParam.dispID = 0;
					dexterParam.nValues = 1;
					// Only whether FadeInPerc is -1 decides the colour value;
					// GetTransitionFadeColor is read only when a fade-in percentage was supplied.
					if (FTrans.FadeInPerc != -1)
					{
						array[0].v = 4278190080L + GetTransitionFadeColor(FTrans).ToArgb();
					}
					else
					{
						array[0].v = 4278190080u;
					}
					array[0].rt = 0L;
					array[0].dwInterp = Dexterf.Jump;
					pPS.AddProp(dexterParam, array);
					dsSource.SetPropertySetter(pPS);
					if (fadeTrack != null)
					{
						fadeTrack.SrcAdd(dsSource);
					}
					// The setter is released once attached, and a fresh PropertySetter is created
					// for the effect below.
					DSHelper.ReleaseCOM(pPS);
					pPS = null;

					dsTimeline.CreateEmptyNode(out dsEffectObj, TimelineMajorType.Effect);
					dsEffectObj.SetStartStop(startTime, stopTime);
					SetTimelineObjectSubGuid(dsEffectObj, Type.GetTypeFromHandle(MetadataHandles.GetTypeHandle(16777353)).GUID);
					pPS = (IPropertySetter)new PropertySetter();
					dexterParam.Name = FeatureGate.StringTable.GetString(7006);
					dexterParam.dispID = 0;
					dexterParam.nValues = 2;
					// If either percentage is -1, the effect runs from 0 at the start to 255 at
					// the end. Interpolate on the second keyframe makes the value change linearly
					// across the span instead of jumping.
					if (GetTransitionFadeInPercent(FTrans) == -1 || FTrans.FadeOutPerc == -1)
					{
						array2[0].v = 0;
						array2[0].rt = 0L;
						array2[0].dwInterp = Dexterf.Jump;
						array2[1].v = 255;
						// Keyframe times are relative to the effect's start: an interval of
						// 20,000,000 to 30,000,000 puts this keyframe at 10,000,000.
						array2[1].rt = stopTime - startTime;
						array2[1].dwInterp = Dexterf.Interpolate;
					}
					else
					{
						// Both percentages are clamped to 0..100 and written back into FTrans, so
						// the entry itself is changed for anything that reads it later.
						if (GetTransitionFadeInPercent(FTrans) < 0)
						{
							FTrans.FadeInPerc = 0;
						}
						if (FTrans.FadeInPerc > 100)
						{
							FTrans.FadeInPerc = 100;
						}
						if (GetTransitionFadeOutPercent(FTrans) < 0)
						{
							SetTransitionFadeOutPercent(FTrans, 0);
						}
						if (GetTransitionFadeOutPercent(FTrans) > 100)
						{
							SetTransitionFadeOutPercent(FTrans, 100);
						}
						// Maps a percentage onto 0..255: 0 gives 0, 100 gives 255 and 50 gives
						// about half of 255.
						array2[0].v = GetTransitionFadeInPercent(FTrans) * 255 / 100;
						array2[0].rt = 0L;
						array2[0].dwInterp = Dexterf.Jump;
						array2[1].v = FTrans.FadeOutPerc * 255 / 100;
						array2[1].rt = stopTime - startTime;
						array2[1].dwInterp = Dexterf.Interpolate;
					}
					pPS.AddProp(dexterParam, array2);
					dsEffectObj.SetPropertySetter(pPS);
					// The effect goes on the matched track, not on the new colour track; if the
					// cast fails it is not attached at all.
					dsEffectable = dsTransVideoTrack as IAMTimelineEffectable;
					if (dsEffectable != null)
					{
						dsEffectable.EffectInsBefore(dsEffectObj, -1);
					}
					ReleaseComObject(pPS);
					pPS = null;

					dsTimeline.CreateEmptyNode(out transObj, TimelineMajorType.Transition);
					SetTimelineObjectSubGuid(transObj, GetTypeFromTypeHandle(MetadataHandles.GetTypeHandle(16777358)).GUID);
					SetTimelineObjStartStop(transObj, startTime, stopTime);
					pPS = (IPropertySetter)new PropertySetter();
					dexterParam.Name = FeatureGate.StringTable.GetString(7020);
					dexterParam.dispID = 0;
					dexterParam.nValues = 1;
					// The transition gets one property with the constant value 3, set at time 0.
					array[0].v = 3;
					array[0].rt = 0L;
					array[0].dwInterp = Dexterf.Jump;
					pPS.AddProp(dexterParam, array);
					transObj.SetPropertySetter(pPS);
					transable = dsTransVideoTrack as IAMTimelineTransable;
					if (transable != null)
					{
						AddTimelineTransition(transable, transObj);
					}
					// The reference to the new track is released here, after its source has been
					// added.
					ReleaseComObject(trackObj);
					transObj = null;
					transable = null;
					ReleaseComObject(trans);
					trans = null;
					DSHelper.ReleaseCOM(pPS);
					pPS = null;
				}
				else if (FTrans.ID == 901)
				{
					long startTime = GetTransitionStartTime(FTrans) * 10000L;
					long stopTime = FTrans.StopTime * 10000L;
					dsTransVideoTrack = trackObj as IAMTimelineTrack;

					dsTimeline.CreateEmptyNode(out trackObj, TimelineMajorType.Track);
					IAMTimelineComp iamtimelineComp = dsVideoGroup as IAMTimelineComp;
					if (iamtimelineComp != null)
					{
						InsertVideoTrackBefore(iamtimelineComp, trackObj, 0);
					}
					IAMTimelineTrack colorTrack = trackObj as IAMTimelineTrack;

					IAMTimelineObj dsSource;
					dsTimeline.CreateEmptyNode(out dsSource, TimelineMajorType.Source);
					SetTimelineObjStartStop(dsSource, startTime, stopTime);
					SetTimelineObjectSubGuid(dsSource, Type.GetTypeFromHandle(MetadataHandles.GetTypeHandle(16777356)).GUID);
					IPropertySetter dsPropSet = (IPropertySetter)new PropertySetter();
					dexterParam.Name = FeatureGate.StringTable.GetString(7038);
					dexterParam.dispID = 0;
					dexterParam.nValues = 1;
					// The test is inverted in form compared with the 900 branch, but the choice of
					// colour is the same.
					if (FTrans.FadeInPerc == -1)
					{
						array[0].v = 4278190080u;
					}
					else
					{
						array[0].v = 4278190080L + GetTransitionFadeColor(FTrans).ToArgb();
					}
					array[0].rt = 0L;
					array[0].dwInterp = Dexterf.Jump;
					AddPropertySetterProp(dsPropSet, dexterParam, array);
					dsSource.SetPropertySetter(dsPropSet);
					if (colorTrack != null)
					{
						colorTrack.SrcAdd(dsSource);
					}
					DSHelper.ReleaseCOM(dsPropSet);
					dsPropSet = null;

					dsTimeline.CreateEmptyNode(out dsEffectObj, TimelineMajorType.Effect);
					dsEffectObj.SetStartStop(startTime, stopTime);
					dsEffectObj.SetSubObjectGUID(Type.GetTypeFromHandle(MetadataHandles.GetTypeHandle(16777353)).GUID);
					dsPropSet = (IPropertySetter)new PropertySetter();
					dexterParam.Name = FeatureGate.StringTable.GetString(7052);
					dexterParam.dispID = 0;
					dexterParam.nValues = 2;
					// If either percentage is -1, the value falls from 255 at the start to 0 at
					// the end of the interval.
					if (FTrans.FadeInPerc == -1 || FTrans.FadeOutPerc == -1)
					{
						array2[0].v = 255;
						array2[0].rt = 0L;
						array2[0].dwInterp = Dexterf.Jump;
						array2[1].v = 0;
						array2[1].rt = stopTime - startTime;
						array2[1].dwInterp = Dexterf.Interpolate;
					}
					else
					{
						// Same clamping to 0..100 as above, written back into FTrans.
						if (GetTransitionFadeInPercent(FTrans) < 0)
						{
							FTrans.FadeInPerc = 0;
						}
						if (FTrans.FadeInPerc > 100)
						{
							FTrans.FadeInPerc = 100;
						}
						if (FTrans.FadeOutPerc < 0)
						{
							SetTransitionFadeOutPercent(FTrans, 0);
						}
						if (FTrans.FadeOutPerc > 100)
						{
							SetTransitionFadeOutPercent(FTrans, 100);
						}
						array2[0].v = FTrans.FadeInPerc * 255 / 100;
						array2[0].rt = 0L;
						array2[0].dwInterp = Dexterf.Jump;
						array2[1].v = FTrans.FadeOutPerc * 255 / 100;
						array2[1].rt = stopTime - startTime;
						array2[1].dwInterp = Dexterf.Interpolate;
					}
					AddPropertySetterProp(dsPropSet, dexterParam, array2);
					SetTimelineObjPropertySetter(dsEffectObj, dsPropSet);
					dsEffectable = dsTransVideoTrack as IAMTimelineEffectable;
					if (dsEffectable != null)
					{
						InsertEffectBefore(dsEffectable, dsEffectObj, -1);
					}
					DSHelper.ReleaseCOM(dsPropSet);
					dsPropSet = null;

					dsTimeline.CreateEmptyNode(out transObj, TimelineMajorType.Transition);
					transObj.SetSubObjectGUID(GetTypeFromTypeHandle(MetadataHandles.GetTypeHandle(16777358)).GUID);
					transObj.SetStartStop(startTime, stopTime);
					dsPropSet = (IPropertySetter)new PropertySetter();
					dexterParam.Name = FeatureGate.StringTable.GetString(7066);
					dexterParam.dispID = 0;
					dexterParam.nValues = 1;
					array[0].v = 3;
					array[0].rt = 0L;
					array[0].dwInterp = Dexterf.Jump;
					AddPropertySetterProp(dsPropSet, dexterParam, array);
					SetTimelineObjPropertySetter(transObj, dsPropSet);
					// Like the effect, the transition goes on the matched track and is skipped if
					// the cast fails.
					transable = dsTransVideoTrack as IAMTimelineTransable;
					if (transable != null)
					{
						AddTimelineTransition(transable, transObj);
					}
					DSHelper.ReleaseCOM(dsPropSet);
					dsPropSet = null;
				}
				else if (GetTransitionId(FTrans) == 1000)
				{
					// Any transable left over from an earlier entry is released before being
					// replaced. If the matched track has no IAMTimelineTransable, the entry is
					// skipped with no error reported.
					if (transable != null)
					{
						ReleaseComObject(transable);
						transable = null;
					}
					transable = trackObj as IAMTimelineTransable;
					if (transable == null)
					{
						continue;
					}

					dsTimeline.CreateEmptyNode(out transObj, TimelineMajorType.Transition);
					transObj.SetSubObjectGUID(GetTypeFromTypeHandle(MetadataHandles.GetTypeHandle(16777359)).GUID);
					SetTimelineObjStartStop(transObj, FTrans.StartTime * 10000L, GetTransitionStopTime(FTrans) * 10000L);
					// The transition is added to the track first. Its setter is attached next, and
					// properties are then added to that same setter object.
					transable.TransAdd(transObj);
					trans = transObj as IAMTimelineTrans;
					if (trans != null)
					{
						// SetSwapInputs receives the negation of Reverse, so inputs are swapped
						// exactly when Reverse is false.
						SetTransitionSwapInputs(trans, !FTrans.Reverse);
					}
					IPropertySetter dsOverlayProps = (IPropertySetter)new PropertySetter();
					transObj.SetPropertySetter(dsOverlayProps);

					// dexterParam is reset so that fields from the previous entry's properties do
					// not carry over.
					dexterParam = default(DexterParam);
					dexterParam.Name = FeatureGate.StringTable.GetString(7084);
					dexterParam.dispID = 0;
					dexterParam.nValues = 1;
					// The four placement values are always written, each as a single jump keyframe
					// at time 0.
					array2[0].v = GetTransitionPipWidth(FTrans);
					array2[0].rt = 0L;
					array2[0].dwInterp = Dexterf.Jump;
					dsOverlayProps.AddProp(dexterParam, array2);

					dexterParam.Name = FeatureGate.StringTable.GetString(7098);
					dexterParam.dispID = 0;
					dexterParam.nValues = 1;
					array2[0].v = FTrans.PIPHeight;
					array2[0].rt = 0L;
					array2[0].dwInterp = Dexterf.Jump;
					AddPropertySetterProp(dsOverlayProps, dexterParam, array2);

					dexterParam.Name = FeatureGate.StringTable.GetString(7114);
					dexterParam.dispID = 0;
					dexterParam.nValues = 1;
					array2[0].v = FTrans.PIPOffsetX;
					array2[0].rt = 0L;
					array2[0].dwInterp = Dexterf.Jump;
					AddPropertySetterProp(dsOverlayProps, dexterParam, array2);

					dexterParam.Name = FeatureGate.StringTable.GetString(7132);
					dexterParam.dispID = 0;
					dexterParam.nValues = 1;
					array2[0].v = GetTransitionPipOffsetY(FTrans);
					array2[0].rt = 0L;
					array2[0].dwInterp = Dexterf.Jump;
					AddPropertySetterProp(dsOverlayProps, dexterParam, array2);

					// The four source-rectangle values are written only when not -1, so -1 leaves
					// that property unset on the transition.
					if (GetTransitionPipSourceWidth(FTrans) != -1)
					{
						dexterParam.Name = FeatureGate.StringTable.GetString(7150);
						dexterParam.dispID = 0;
						dexterParam.nValues = 1;
						array2[0].v = GetTransitionPipSourceWidth(FTrans);
						array2[0].rt = 0L;
						array2[0].dwInterp = Dexterf.Jump;
						dsOverlayProps.AddProp(dexterParam, array2);
					}

					if (FTrans.PIPSrcHeight != -1)
					{
						dexterParam.Name = FeatureGate.StringTable.GetString(7170);
						dexterParam.dispID = 0;
						dexterParam.nValues = 1;
						array2[0].v = GetTransitionPipSourceHeight(FTrans);
						array2[0].rt = 0L;
						array2[0].dwInterp = Dexterf.Jump;
						dsOverlayProps.AddProp(dexterParam, array2);
					}

					if (FTrans.PIPSrcOffsetX != -1)
					{
						dexterParam.Name = FeatureGate.StringTable.GetString(7192);
						dexterParam.dispID = 0;
						dexterParam.nValues = 1;
						array2[0].v = GetTransitionPipSourceOffsetX(FTrans);
						array2[0].rt = 0L;
						array2[0].dwInterp = Dexterf.Jump;
						dsOverlayProps.AddProp(dexterParam, array2);
					}

					if (FTrans.PIPSrcOffsetY != -1)
					{
						dexterParam.Name = FeatureGate.StringTable.GetString(7216);
						dexterParam.dispID = 0;
						dexterParam.nValues = 1;
						array2[0].v = FTrans.PIPSrcOffsetY;
						array2[0].rt = 0L;
						array2[0].dwInterp = Dexterf.Jump;
						AddPropertySetterProp(dsOverlayProps, dexterParam, array2);
					}

					// Releases the per-entry objects; transable is only cleared here because it
					// refers to the matched track.
					DSHelper.ReleaseCOM(transObj);
					transObj = null;
					transable = null;
					DSHelper.ReleaseCOM(trans);
					trans = null;
					ReleaseComObject(dsOverlayProps);
					dsOverlayProps = null;
				}
				else
				{
					// Same handling as the 1000 branch: the old transable is released, and the
					// entry is skipped silently if the matched track cannot take transitions.
					if (transable != null)
					{
						ReleaseComObject(transable);
						transable = null;
					}
					transable = trackObj as IAMTimelineTransable;
					if (transable == null)
					{
						continue;
					}

					dsTimeline.CreateEmptyNode(out transObj, TimelineMajorType.Transition);
					transObj.SetSubObjectGUID(Type.GetTypeFromHandle(MetadataHandles.GetTypeHandle(16777354)).GUID);
					SetTimelineObjStartStop(transObj, FTrans.StartTime * 10000L, GetTransitionStopTime(FTrans) * 10000L);
					AddTimelineTransition(transable, transObj);
					trans = transObj as IAMTimelineTrans;
					if (trans != null)
					{
						trans.SetSwapInputs(!FTrans.Reverse);
						// The setter and all its properties are created only when the
						// IAMTimelineTrans cast succeeds; otherwise the transition is left with no
						// properties.
						transProps = (IPropertySetter)new PropertySetter();
						transObj.SetPropertySetter(transProps);

						dexterParam = default(DexterParam);
						dexterParam.Name = FeatureGate.StringTable.GetString(6774);
						dexterParam.dispID = 0;
						dexterParam.nValues = 1;
						// The entry's own ID is passed as the transition's first property value.
						array2[0].v = GetTransitionId(FTrans);
						array2[0].rt = 0L;
						array2[0].dwInterp = Dexterf.Jump;
						AddPropertySetterProp(transProps, dexterParam, array2);

						// The border colour is written only when it differs from black, so black
						// leaves the component default.
						if (IsColorDifferent(FTrans.BorderColor, GetBlackColor()))
						{
							dexterParam.Name = FeatureGate.StringTable.GetString(6792);
							dexterParam.dispID = 0;
							dexterParam.nValues = 1;
							array2[0].v = FTrans.BorderColor;
							array2[0].rt = 0L;
							array2[0].dwInterp = Dexterf.Jump;
							transProps.AddProp(dexterParam, array2);
						}

						// Border softness, border width, offsets and replicate counts are each
						// written only when non-zero; zero leaves the component default.
						if (FTrans.BorderSoftness != 0)
						{
							dexterParam.Name = FeatureGate.StringTable.GetString(6818);
							dexterParam.dispID = 0;
							dexterParam.nValues = 1;
							array2[0].v = FTrans.BorderSoftness;
							array2[0].rt = 0L;
							array2[0].dwInterp = Dexterf.Jump;
							transProps.AddProp(dexterParam, array2);
						}

						if (GetTransitionBorderWidth(FTrans) != 0)
						{
							dexterParam.Name = FeatureGate.StringTable.GetString(6850);
							dexterParam.dispID = 0;
							dexterParam.nValues = 1;
							array2[0].v = FTrans.BorderWidth;
							array2[0].rt = 0L;
							array2[0].dwInterp = Dexterf.Jump;
							AddPropertySetterProp(transProps, dexterParam, array2);
						}

						if (GetTransitionOffsetX(FTrans) != 0)
						{
							dexterParam.Name = FeatureGate.StringTable.GetString(6876);
							dexterParam.dispID = 0;
							dexterParam.nValues = 1;
							array2[0].v = GetTransitionOffsetX(FTrans);
							array2[0].rt = 0L;
							array2[0].dwInterp = Dexterf.Jump;
							transProps.AddProp(dexterParam, array2);
						}

						if (FTrans.OffsetY != 0)
						{
							dexterParam.Name = FeatureGate.StringTable.GetString(6894);
							dexterParam.dispID = 0;
							dexterParam.nValues = 1;
							array2[0].v = GetTransitionOffsetY(FTrans);
							array2[0].rt = 0L;
							array2[0].dwInterp = Dexterf.Jump;
							AddPropertySetterProp(transProps, dexterParam, array2);
						}

						if (FTrans.ReplicateX != 0)
						{
							dexterParam.Name = FeatureGate.StringTable.GetString(6912);
							dexterParam.dispID = 0;
							dexterParam.nValues = 1;
							array2[0].v = GetTransitionReplicateX(FTrans);
							array2[0].rt = 0L;
							array2[0].dwInterp = Dexterf.Jump;
							transProps.AddProp(dexterParam, array2);
						}

						if (GetTransitionReplicateY(FTrans) != 0)
						{
							dexterParam.Name = FeatureGate.StringTable.GetString(6936);
							dexterParam.dispID = 0;
							dexterParam.nValues = 1;
							array2[0].v = GetTransitionReplicateY(FTrans);
							array2[0].rt = 0L;
							array2[0].dwInterp = Dexterf.Jump;
							AddPropertySetterProp(transProps, dexterParam, array2);
						}

						// Scale is written only if it differs from 1 once rounded to three
						// decimals. For example, 1.0004 gives 1000 and is skipped, while 1.25
						// gives 1250 and is written.
						if (AbsoluteValue(RoundValue(GetTransitionScaleX(FTrans) * 1000d) - 1000d) > double.Epsilon)
						{
							dexterParam.Name = FeatureGate.StringTable.GetString(6960);
							dexterParam.dispID = 0;
							dexterParam.nValues = 1;
							array2[0].v = GetTransitionScaleX(FTrans);
							array2[0].rt = 0L;
							array2[0].dwInterp = Dexterf.Jump;
							AddPropertySetterProp(transProps, dexterParam, array2);
						}

						// Same three-decimal test for ScaleY.
						if (Math.Abs(Math.Round(FTrans.ScaleY * 1000d) - 1000d) > double.Epsilon)
						{
							dexterParam.Name = FeatureGate.StringTable.GetString(6976);
							dexterParam.dispID = 0;
							dexterParam.nValues = 1;
							array2[0].v = FTrans.ScaleY;
							array2[0].rt = 0L;
							array2[0].dwInterp = Dexterf.Jump;
							transProps.AddProp(dexterParam, array2);
						}

						ReleaseComObject(trans);
						trans = null;
						ReleaseComObject(transProps);
						transProps = null;
					}

					// The transition object is released and transable only cleared, ready for the
					// next entry.
					ReleaseComObject(transObj);
					transObj = null;
					transable = null;
				}
			}
		}
	}
}
