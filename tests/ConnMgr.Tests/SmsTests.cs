/*
 * Tests for SMS sending and for the store and device calls behind the SMS window. Messages live in
 * two places: the program's PCStore, written by Store and read with PCStore.Load, and the device
 * state, seeded by TestEnv.Fresh and read back from SyncMgr.StatePath. The sending tests drive
 * SMS_Sending's BackgroundWorker by pumping the message loop. The other tests call Module1
 * directly to cover conversations, locks, deletion, drafts, new-message notices and the recipient
 * and length rules.
 */
using System.Collections.Generic;
using System.ComponentModel;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using System.Xml.Serialization;
using ConnMgrUI;
using LibSyncMgrLib;
using Xunit;

/// <summary>SMS: SMS_Sending as a user runs it, and the store/device calls of SMS_Main_V3's handlers.</summary>
public class SmsTests
{
	/// <summary>
	/// A SIM with room for five messages that holds one message at index 3, from the same number as
	/// the store's conversation.
	/// </summary>
	const string Sim = "<SimSmsCapacity>5</SimSmsCapacity><SimSms><SimSms><Index>3</Index><Number>0911222333</Number><TimeStamp>2024-01-01 10:00:05</TimeStamp><Body>b</Body></SimSms></SimSms>";

	static PCStore.Sms Msg(int db, string number, string ts, string body)
	{
		// Only inbox messages start out unread.
		return new PCStore.Sms { SrcDB = db, Number = number, TimeStamp = ts, Body = body, Read = db != PCStore.SMS_DB_INBOX };
	}

	static void Store(params PCStore.Sms[] messages)
	{
		PCStore store = new PCStore();
		store.Messages.AddRange(messages);
		store.Save();
	}

	[Fact]
	public void SendingShowsTheDeviceAnswerAndFillsTheOutbox()
	{
		TestEnv.Fresh();
		// The middle recipient "12#4" is expected to fail, and the other two are expected to be
		// sent.
		SMS_Sending f = new SMS_Sending(new[] { "0911222333", "12#4", "+886922333444" }, "Hi");
		string answer = null;
		TestEnv.OnDialog<SMS_Sending>(d =>
		{
			while (TestEnv.Field<BackgroundWorker>(d, "worker").IsBusy)
				Application.DoEvents();
			// One more pass lets the completion, which runs on the UI thread, write its result to
			// the label.
			Application.DoEvents();
			answer = TestEnv.Field<Label>(d, "label_Info").Text;
			TestEnv.Click(d, "button_Cancel_Click");
		});
		Assert.Equal(DialogResult.OK, f.ShowDialog());
		Assert.StartsWith("1 of 3 messages could not be sent.", answer);
		List<PCStore.Sms> outbox = PCStore.Load().Messages;
		// Outbox entries keep the recipients' order and carry one status each.
		Assert.Equal(new[] { PCStore.SMS_STATUS_SENT, PCStore.SMS_STATUS_FAIL, PCStore.SMS_STATUS_SENT }, outbox.Select(m => m.Status));
		Assert.All(outbox, m => Assert.Equal(PCStore.SMS_DB_OUTBOX, m.SrcDB));
		DeviceState device;
		// The device's own state file is read, so only the two sent numbers should have reached
		// the device.
		using (FileStream fs = File.OpenRead(SyncMgr.StatePath))
			device = (DeviceState)new XmlSerializer(typeof(DeviceState)).Deserialize(fs);
		Assert.Equal(new[] { "0911222333", "+886922333444" }, device.SentSms.Select(s => s.Number));
	}

	[Fact]
	public void CancelDuringTheLastMessageLeavesAnOkThatCloses()
	{
		// Each send takes 1.5 s, so Cancel lands while the only message is still going.
		TestEnv.Fresh("<SmsSendMilliseconds>1500</SmsSendMilliseconds>");
		SMS_Sending f = new SMS_Sending(new[] { "0911222333" }, "Hi");
		bool okEnabled = false;
		TestEnv.OnDialog<SMS_Sending>(d =>
		{
			// A non-empty label shows that sending has started.
			while (TestEnv.Field<Label>(d, "label_Info").Text == "")
				Application.DoEvents();
			TestEnv.Click(d, "button_Cancel_Click");
			while (TestEnv.Field<BackgroundWorker>(d, "worker").IsBusy)
				Application.DoEvents();
			Application.DoEvents();
			// After the worker ends, the same button is expected to be enabled again and to close
			// the dialog with OK.
			okEnabled = TestEnv.Field<Button>(d, "button_Cancel").Enabled;
			TestEnv.Click(d, "button_Cancel_Click");
		});
		Assert.Equal(DialogResult.OK, f.ShowDialog());
		Assert.True(okEnabled);
		// A cancel during the last send still records that message as sent.
		Assert.Equal(PCStore.SMS_STATUS_SENT, PCStore.Load().Messages.Single().Status);
	}

	[Fact]
	public void ConversationListsInTimeOrderWithTheSimAndIsThenRead()
	{
		TestEnv.Fresh(Sim);
		// The number with spaces counts as the same conversation, the draft is left out of it, and
		// "0922" belongs to another conversation.
		Store(Msg(PCStore.SMS_DB_INBOX, "0911 222 333", "2024-01-01 10:00:09.000", "c"), Msg(PCStore.SMS_DB_OUTBOX, "0911222333", "2024-01-01 10:00:01.000", "a"),
			Msg(PCStore.SMS_DB_DRAFT, "0911222333", "2024-01-01 10:00:02.000", "draft"), Msg(PCStore.SMS_DB_INBOX, "0922", "2024-01-01 10:00:03.000", "other"));
		// Three unread: the two inbox messages in the store plus the SIM message.
		Assert.Equal(3, Module1.GetUnreadSmsCount(null));
		List<PCStore.Sms> conversation = Module1.ReadConversation("0911222333");
		// Ordered by time: "a" at 10:00:01, the SIM's "b" at 10:00:05 and "c" at 10:00:09. Reading
		// the conversation leaves only "other" unread.
		Assert.Equal("a b c", string.Join(" ", conversation.Select(m => m.Body)));
		Assert.True(conversation[1].InSIM && conversation[1].SimIndex == 3);
		Assert.Equal(1, Module1.GetUnreadSmsCount(null));
	}

	[Fact]
	public void DeleteFromStoreOrSimLockAndUnlock()
	{
		TestEnv.Fresh(Sim);
		Store(Msg(PCStore.SMS_DB_INBOX, "0911222333", "t1", "a"), Msg(PCStore.SMS_DB_OUTBOX, "0911222333", "t2", "b"),
			Msg(PCStore.SMS_DB_OUTBOX, "0911222333", "t3", "c"), Msg(PCStore.SMS_DB_INBOX, "0911222333", "t4", "d"));
		// A lock is addressed by source and timestamp, and locking then unlocking t4 leaves only
		// t2 locked.
		Module1.SetSmsLocked(PCStore.SMS_DB_OUTBOX, "t2", true);
		Module1.SetSmsLocked(PCStore.SMS_DB_INBOX, "t4", true);
		Module1.SetSmsLocked(PCStore.SMS_DB_INBOX, "t4", false);
		Assert.Equal(new[] { "t2" }, PCStore.Load().Messages.Where(m => m.Locked).Select(m => m.TimeStamp));
		// A stored message is deleted with inSim set to false and index 0.
		Assert.True(Module1.DeleteSms(false, 0, PCStore.SMS_DB_OUTBOX, "t3"));
		// The SIM message comes first, because its timestamp sorts before "t1".
		PCStore.Sms sim = Module1.GetConversation("0911222333")[0];
		Assert.True(Module1.DeleteSms(sim.InSIM, sim.SimIndex, sim.SrcDB, sim.TimeStamp));
		// The deleted entries were "c" and the SIM's "b". The remaining "b" is t2 from the outbox.
		Assert.Equal("a b d", string.Join(" ", Module1.GetConversation("0911222333").Select(m => m.Body)));
		Module1.SetSmsLocked(PCStore.SMS_DB_OUTBOX, "t2", false);
		Assert.DoesNotContain(PCStore.Load().Messages, m => m.Locked);
	}

	[Fact]
	public void DraftIsKeptOnCloseAndShownOnReopening()
	{
		TestEnv.Fresh();
		// A name with the number in angle brackets gives the number, and the trailing comma adds
		// no entry.
		List<string> to = Module1.ParseSmsRecipients("Ann <0911222333>,0922#1,");
		Module1.SaveSmsDraft(to, "see you");
		// Lookup ignores dashes, so the draft is found under "0911-222-333".
		Assert.Equal("see you", Module1.GetSmsDraft("0911-222-333"));
		Assert.Equal("see you", Module1.GetSmsDraft("0922#1"));
		// Saving an empty text removes the draft.
		Module1.SaveSmsDraft(to, "");
		Assert.Null(Module1.GetSmsDraft("0911222333"));
	}

	[Fact]
	public void NewMessageIsAnnouncedOnceAndOpensTheSmsWindow()
	{
		TestEnv.Fresh(Sim);
		Store(Msg(PCStore.SMS_DB_INBOX, "0922", "2024-01-01 09:00:00.000", "old"));
		// The SIM message at 10:00:05 is newer than the stored one at 09:00.
		Assert.Equal("b", Module1.GetNewestUnreadSms().Body);
		Assert.True(Module1.CheckNewSms());
		// Each new message is reported once, then no longer.
		Assert.False(Module1.CheckNewSms());
		Assert.False(Module1.TakeOpenSmsWindowRequest());
		Module1.RequestOpenSmsWindow();
		Assert.True(Module1.TakeOpenSmsWindowRequest());
		// A request is taken once and then cleared.
		Assert.False(Module1.TakeOpenSmsWindowRequest());
	}

	[Fact]
	public void RecipientAndLetterCountRules()
	{
		// Spaces and empty entries are skipped, and the repeated "0911" is dropped while the
		// first-seen order is kept.
		Assert.Equal(new[] { "0911", "+886#*" }, Module1.ParseSmsRecipients(" Ann <0911>, +886#*,,0911"));
		// A name with no number gives null, and an empty string gives an empty list.
		Assert.Null(Module1.ParseSmsRecipients("Ann"));
		Assert.Empty(Module1.ParseSmsRecipients(""));
		int segments, max;
		// 160 plain letters fill one segment, so none are left.
		Assert.Equal(0, Module1.CountSmsLetters(new string('a', 160), out segments, out max));
		Assert.Equal(1, segments);
		Assert.Equal(1224, max);
		// 161 letters need two segments, which hold 306 letters together, so 145 are left.
		Assert.Equal(306 - 161, Module1.CountSmsLetters(new string('a', 161), out segments, out max));
		Assert.Equal(2, segments);
		// The euro sign counts as two letters in the GSM 7-bit alphabet, so 158 are left.
		Assert.Equal(160 - 2, Module1.CountSmsLetters("€", out segments, out max));
		// One Chinese character switches to 70-letter segments, and both letters count, so 68 are
		// left. The maximum becomes 536.
		Assert.Equal(70 - 2, Module1.CountSmsLetters("a你", out segments, out max));
		Assert.Equal(536, max);
	}
}
