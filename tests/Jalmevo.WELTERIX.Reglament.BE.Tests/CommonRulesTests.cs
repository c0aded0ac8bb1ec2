/*
 * xUnit checks for the library's small shared rules: reglament type groups, signer name formatting
 * and equality, participant equality, prefix parsing, completion results, abonent side lookup and
 * the not-found message. Each test builds its own inputs, so none depends on another.
 */
using System;
using Jalmevo.WELTERIX.Reglament.BE.ReglamentDefinition;

namespace Jalmevo.WELTERIX.Reglament.BE.Tests
{
	public class CommonRulesTests
	{
		[Fact]
		public void ReglamentTypes_AreClassified()
		{
			// Groups don't follow the name prefixes. PfrEmploymentHistory is not IsPfr,
			// RpnDeclaration is not IsRpn, B2BSos is not IsSos, FSSSickLeave is not IsFSS and
			// RosStatCbr is not IsCbr.
			Assert.True(ReglamentType.PFRDeclaration.IsPfr());
			Assert.True(ReglamentType.PfrSznIn.IsPfr());
			Assert.False(ReglamentType.PfrEmploymentHistory.IsPfr());
			Assert.True(ReglamentType.PfrEmploymentHistory.IsPfrHistory());
			Assert.True(ReglamentType.RpnOut.IsRpn());
			Assert.False(ReglamentType.RpnDeclaration.IsRpn());
			Assert.True(ReglamentType.RosStatCbr.IsRosStat());
			Assert.True(ReglamentType.ProvisionOfMessages.IsFns());
			Assert.False(ReglamentType.JalmevoLetter.IsFns());
			Assert.True(ReglamentType.InvoiceSos.IsSos());
			Assert.False(ReglamentType.JalmevoLetter.IsSos());
			Assert.False(ReglamentType.B2BSos.IsSos());
			Assert.True(ReglamentType.B2BSos.IsB2B());
			Assert.False(ReglamentType.OrdrspIn.IsB2B());
			Assert.True(ReglamentType.FSSOut.IsFSS());
			Assert.False(ReglamentType.FSSSickLeave.IsFSS());
			Assert.True(ReglamentType.FSSSickLeave.IsFSSSickLeave());
			Assert.True(ReglamentType.Cbr.IsCbr());
			Assert.False(ReglamentType.RosStatCbr.IsCbr());
		}

		[Fact]
		public void Signer_FormsNamesAndComparesAcrossSpacingAndCase()
		{
			// FullName trims each part and keeps inner spaces. A blank patronymic is dropped
			// together with its separator.
			var full = new Signer { Surname = " Ван Дер ", Name = "Иван", Patronymic = "Иванович " };
			var noPatronymic = new Signer { Surname = "Иванов", Name = "Иван", Patronymic = "  " };
			Assert.Equal("Ван Дер Иван Иванович", full.FullName);
			Assert.Equal("Иванов Иван", noPatronymic.FullName);
			// The HTML forms trim the text, encode <, > and &, and turn inner spaces into &nbsp;;
			// a missing part stays null.
			Assert.Equal("Ван&nbsp;Дер", full.SurnameForHtml);
			Assert.Equal("&lt;b&gt;Ван&nbsp;&amp;&nbsp;Дер", new Signer { Surname = "<b>Ван & Дер" }.SurnameForHtml);
			Assert.Equal("Иван", full.NameForHtml);
			Assert.Null(new Signer().PatronymicForHtml);

			// Equality ignores case and surrounding spaces, and also ignores Inn and SignerType;
			// the hash code agrees. == tolerates null on either side, and a plain string with the
			// same text is not equal.
			var same = new Signer { Surname = "ван дер", Name = " ИВАН", Patronymic = "иванович", Inn = "7700000000", SignerType = SignerType.Director };
			Assert.True(full.Equals(same));
			Assert.True(full == same);
			Assert.Equal(full.GetHashCode(), same.GetHashCode());
			Assert.True(full != new Signer { Surname = "Ван Дер", Name = "Иван", Patronymic = "Петрович" });
			Assert.False(full.Equals("Ван Дер Иван Иванович"));
			Assert.False(full == null);
			Assert.True((Signer)null == null);
		}

		[Fact]
		public void Participants_AreEqualByTypeAndId()
		{
			// EqualsTo needs the same type and the same id, and a null id matches only a null id.
			// It is called on a null receiver without throwing, so it is an extension method, and
			// it returns false when either side is null.
			var id = Guid.NewGuid();
			Assert.True(new Participant(id).EqualsTo(new Participant(id)));
			Assert.False(new Participant(id).EqualsTo(new Participant(Guid.NewGuid())));
			Assert.False(new Participant(id).EqualsTo(new Participant(id, ReglamentParticipantType.Operator)));
			Assert.False(new Participant(id).EqualsTo(new Participant(null)));
			Assert.True(new Participant(null, ReglamentParticipantType.Operator).EqualsTo(new Participant(null, ReglamentParticipantType.Operator)));
			Assert.False(new Participant(id).EqualsTo(null));
			Assert.False(((ITransactionParticipant)null).EqualsTo(new Participant(id)));
		}

		[Fact]
		public void Prefixes_CompletionAndSide_FollowTheirRules()
		{
			// TakeReglamentPrefix keeps the text through the second colon; with fewer than two
			// colons it gives null.
			Assert.Equal("invoicein:2:", "invoicein:2:1_1_1_1".TakeReglamentPrefix());
			Assert.Equal("a:b:", "a:b:c:d".TakeReglamentPrefix());
			Assert.Null("invoicein:2".TakeReglamentPrefix());
			var name = new ReglamentName("invoicein", "2");
			Assert.Equal("invoicein:2:", name.Prefix);
			Assert.Equal("invoicein:2:", (string)name);

			// Fail, CompletedWithWarning and Succeed count as completed; WaitingForAnswer does
			// not.
			Assert.True(CompletionResult.Fail.IsCompleted());
			Assert.True(CompletionResult.CompletedWithWarning.IsCompleted());
			Assert.True(CompletionResult.Succeed.IsCompleted());
			Assert.False(CompletionResult.WaitingForAnswer.IsCompleted());

			// Side() reads the side of an IAbonentSideReglament and throws NotSupportedException
			// for a plain definition.
			Assert.Equal(TransactionParticipantSide.OriginalReceiver, ((IReglamentDefinition)new ReceiverSideReglament()).Side());
			Assert.Throws<NotSupportedException>(() => ((IReglamentDefinition)new TestReglament()).Side());

			var notFound = new ReglamentTransactionNotFoundException(new TestReglament(), "Letter");
			// The prefix already ends in a colon and the message adds ': ' after it, hence the
			// double colon.
			Assert.Equal("ReglamentDefinition=invoice:1:: could not find transaction with TransactionCode=Letter", notFound.Message);
		}

		private sealed class ReceiverSideReglament : TestReglament, IAbonentSideReglament
		{
			public TransactionParticipantSide Side { get { return TransactionParticipantSide.OriginalReceiver; } }
		}
	}
}
